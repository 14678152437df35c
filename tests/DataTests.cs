/*
 * Checks the XML import path. `Items.Import` reads the `TextAsset` set on an inactive component
 * into its `List`. `XMLUtility.Import` fills an object's `List` array with one row per `Element`
 * node and parses numbers the same way under any current culture. An element naming a field the
 * row type lacks makes the import throw.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        [Fact]
        public void XmlImportFillsTheListFromElements()
        {
            var go = new GameObject("Items");
            // The object is made inactive before the component is added, so Unity does not run the
            // component's start-up callbacks until `XML` has been assigned.
            go.SetActive(false);
            Items items = go.AddComponent<Items>();
            // The first element has an empty `MaxUseCount`. The second has only two fields, so the
            // rest keep their defaults.
            items.XML = new TextAsset("<Items><Element><ID>3</ID><StringID>Key</StringID><Name>鍵</Name><MaxUseCount></MaxUseCount></Element>"
                + "<Element><ID>4</ID><StringID>Note</StringID></Element></Items>");

            Assert.True(items.Import());

            Assert.Equal(2, items.List.Length);
            Assert.Equal(3, items.List[0].ID);
            Assert.Equal("Key", items.List[0].StringID);
            Assert.Equal("鍵", items.List[0].Name);
            // An empty `MaxUseCount` element imports as 0 instead of failing.
            Assert.Equal(0, items.List[0].MaxUseCount);
            Assert.Equal("Note", items.List[1].getStringID());
            UnityEngine.Object.DestroyImmediate(go);
        }

        public class Row { public float Scale; }
        public class Rows { public Row[] List; }

        [Fact]
        public void XmlImportReadsNumbersTheSameOnADeviceWithADecimalComma()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under de-DE a culture-bound parse of "1.5" would not give 1.5. The finally block
            // puts the previous culture back so later tests run unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var rows = new Rows();
                XMLUtility.Import(rows, "<Rows><Element><Scale>1.5</Scale></Element></Rows>");
                Assert.Equal(1.5f, rows.List[0].Scale);
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }

        [Fact]
        public void XmlImportOfAnUnknownFieldThrows()
        {
            var items = new Items();
            // `Colour` matches no field of the `Items` row type, and the import surfaces this as a
            // `NullReferenceException`.
            Assert.Throws<NullReferenceException>(() => XMLUtility.Import(items, "<Items><Element><Colour>red</Colour></Element></Items>"));
        }
    }
}
