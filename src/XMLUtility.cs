/*
 * Fills an object's public array field named List from XML text. Each Element node becomes a new
 * instance of the array's element type. Each child node of that Element sets the public field with
 * the same name through reflection.
 */
using UnityEngine;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using System;

public static class XMLUtility
{
    public static void Import( object iObject , string iXML ) 
    {
        XmlDocument xmlDocument = new XmlDocument();
        // A null resolver stops external entities and DTDs from being fetched while loading.
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml( iXML );
        
        XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName( "Element" );
        FieldInfo fieldInfo = iObject.GetType().GetField( "List" );
        Type type = fieldInfo.FieldType.GetElementType();
        
        // The array is sized to the Element count and assigned before filling, so it replaces any
        // earlier List.
        Array classList = Array.CreateInstance( type , xmlNodeList.Count );
        fieldInfo.SetValue( iObject , classList );
        
        for( int i = 0; i < xmlNodeList.Count; ++i ) {
            object element = Activator.CreateInstance( type );
            
            foreach( XmlNode node in xmlNodeList[i] ) {
                Type nodeType = type.GetField( node.Name ).FieldType;
                object nodeData = createObject( nodeType , node );
                FieldInfo elementField = element.GetType().GetField( node.Name );
                elementField.SetValue( element , nodeData );
            }
            
            classList.SetValue( element , i );
        }
        xmlDocument = null;
    }
    
    private static object createObject(Type iType , XmlNode iNode)
    {
        object value = null;
        if( iType.IsPrimitive ) {
            // Empty text gives null instead of a conversion. The invariant culture makes "1.5"
            // parse the same way under every device locale.
            if( iNode.InnerText != string.Empty ) {
                value = TypeDescriptor.GetConverter( iType ).ConvertFrom( null, System.Globalization.CultureInfo.InvariantCulture, iNode.InnerText );
            }
        }
        else if( iType == typeof( string ) ) {
            value = iNode.InnerText;
        }
        return value;
    }
    
}
