/*
 * Runs the game's helper components on the test Engine and checks what they produce. The helpers
 * covered are `TextBox` line wrapping, `ScrollList` paging and arrows, the `ConvertImg`
 * texture-to-text round trip, the `AspectUtility` camera rect, `GetChildren`, the `Test`
 * component's log, `BRPlayOneShot` self-destruction and `BRCollisionCollider` forwarding.
 * Components are mostly added to inactive objects and activated after their fields are set. xUnit
 * disposes each test's instance, so `Engine.Reset` clears the scene between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The game's helpers, run by their callers on the engine stand-in.</summary>
    public class HelperTests : System.IDisposable
    {
        public void Dispose() { Engine.Reset(); }

        static TextBox Box(float iWidth)
        {
            TextBox box = new GameObject("Box").AddComponent<TextBox>();
            // Only the width of `Area` limits a line in these checks.
            box.Area = new Rect(0, 0, iWidth, 100);
            box.GetComponent<TextMesh>().characterSize = 10f;
            return box;
        }

        [Fact]
        public void TextBoxWrapsByCharacterAndByWord()
        {
            // A half-width character is 0.5 units wide here, a full-width one 1 unit.
            TextBox box = Box(2.2f);
            // A width of 2.2 holds four half-width characters (2.0) but not five (2.5), so
            // "abcdefg" breaks after "abcd". Every wrapped line ends with a newline.
            box.draw("abcdefg", LINE_CHANGE_TYPE.ONE_CHAR);
            Assert.Equal("abcd\nefg\n", box.GetComponent<TextMesh>().text);
            // Two full-width characters fill 2.0 units; a third would need 3.0, so it starts a new
            // line.
            box.draw("あいう", LINE_CHANGE_TYPE.ONE_CHAR);
            Assert.Equal("あい\nう\n", box.GetComponent<TextMesh>().text);

            box = Box(3.2f);
            // `WORD` mode fits "ab cd" (five characters, 2.5 units). Adding " ef" would reach 4.0
            // and pass 3.2, so "ef" moves whole to the next line.
            box.draw("ab cd ef", LINE_CHANGE_TYPE.WORD);
            Assert.Equal("ab cd\nef\n", box.GetComponent<TextMesh>().text);
            // `NONE` copies the text unchanged, without a trailing newline.
            box.draw("as is", LINE_CHANGE_TYPE.NONE);
            Assert.Equal("as is", box.GetComponent<TextMesh>().text);
        }

        [Fact]
        public void ScrollListPagesOneScreenAtATime()
        {
            var go = new GameObject("List");
            // The list is inactive while its roots, pages and arrows are assigned, so it lays them
            // out only once activated.
            go.SetActive(false);
            ScrollList list = go.AddComponent<ScrollList>();
            list.listRoot = new GameObject("Root");
            list.scrollList = Enumerable.Range(0, 3).Select(i => new GameObject("Page" + i).transform).ToArray();
            list.arrow_Prev = new GameObject("Prev", typeof(SpriteRenderer), typeof(BoxCollider)).GetComponent<SpriteRenderer>();
            list.arrow_Next = new GameObject("Next", typeof(SpriteRenderer), typeof(BoxCollider)).GetComponent<SpriteRenderer>();
            go.SetActive(true);
            // On the first page the previous arrow is hidden. Pages sit one screen width apart, so
            // the third page is at `2 × Screen.width`.
            Assert.False(list.arrow_Prev.enabled);
            Assert.Equal(Screen.width * 2, list.scrollList[2].position.x);

            // The two calls in a row advance only one page. Paging counts from 1, since
            // `Scroll(0)` later reads as page 1 at x = 0.
            list.Next();
            list.Next();
            Assert.Equal(2, list.GetCurrentPage());
            // Thirty frames of 1/30 s give the slide one second, after which the root rests at
            // `-Screen.width` for page 2.
            for (int i = 0; i < 30; i++) Engine.Frame(1f / 30);
            Assert.Equal(-Screen.width, list.listRoot.transform.position.x, 1);
            list.Next();
            for (int i = 0; i < 30; i++) Engine.Frame(1f / 30);
            Assert.True(list.IsLastPage());
            // On the last page the next arrow's collider is turned off, so it can no longer be
            // tapped.
            Assert.False(list.arrow_Next.GetComponent<Collider>().enabled);
            // `Scroll` takes a zero-based index, so 0 brings back page 1 at x = 0.
            list.Scroll(0);
            for (int i = 0; i < 30; i++) Engine.Frame(1f / 30);
            Assert.Equal(1, list.GetCurrentPage());
            Assert.Equal(0, list.listRoot.transform.position.x, 1);
        }

        [Fact]
        public void ConvertImgTurnsATextureIntoTextAndBack()
        {
            // The texture survives the trip through text with its size intact.
            string text = ConvertImg.convTex2DToStr(new Texture2D(4, 2));
            Texture2D texture = ConvertImg.convStrToTex2D(text);
            Assert.Equal((4, 2), (texture.width, texture.height));
            // A sprite made from the text covers the whole texture with a centred pivot.
            Sprite sprite = ConvertImg.convStrToSprite(text);
            Assert.Equal(new Rect(0, 0, 4, 2).ToString(), sprite.rect.ToString());
            Assert.Equal(new Vector2(0.5f, 0.5f), sprite.pivot);
        }

        [Fact]
        public void AspectUtilityLettersOrPillarBoxesTheCamera()
        {
            var camera = new GameObject("Camera");
            camera.SetActive(false);
            camera.AddComponent<Camera>();
            AspectUtility aspect = camera.AddComponent<AspectUtility>();
            camera.SetActive(true);
            // 640x1136 is taller than 4:3, so the 4:3 picture is letterboxed.
            Rect rect = camera.GetComponent<Camera>().rect;
            Assert.Equal(1f, rect.width);
            // Screen aspect 640/1136 ≈ 0.563 divided by 4/3 ≈ 1.333 gives a rect height of about
            // 0.423. The y offset of about 0.289 centres it.
            Assert.Equal(640f / 1136f / (4f / 3f), rect.height, 4);
            Assert.Equal((1 - rect.height) / 2, rect.y, 4);
            // Here 9/32 ≈ 0.281 is narrower than the screen's 0.563, so the height stays 1 and the
            // width shrinks to about 0.499. That is why the test compares its inverse, about
            // 2.003.
            Rect wide = aspect.calcAspect(9, 32);
            Assert.Equal(1f, wide.height);
            Assert.Equal((640f / 1136f) / (9f / 32f), 1 / wide.width, 3);
        }

        [Fact]
        public void GetChildrenListsEveryDescendantButItself()
        {
            var root = new GameObject("Root");
            var child = new GameObject("Child");
            child.transform.parent = root.transform;
            var hidden = new GameObject("Hidden");
            hidden.transform.parent = child.transform;
            hidden.SetActive(false);
            // Without the flag only active objects are listed. With `true` the inactive grandchild
            // is included too. The root is in neither list.
            Assert.Equal(new[] { "Child" }, root.GetChildren().Select(g => g.name));
            Assert.Equal(new[] { "Child", "Hidden" }, root.transform.GetChildren(true).Select(g => g.name));
        }

        [Fact]
        public void TheTestComponentLeavesOnlyTheLastOfItsList()
        {
            var output = new System.IO.StringWriter();
            System.IO.TextWriter console = System.Console.Out;
            // Console output is captured because the `Test` component reports through "[log]"
            // lines there. The writer is restored in finally.
            System.Console.SetOut(output);
            try
            {
                new GameObject("Test").AddComponent<Test>();
                Engine.Frame(1f / 30);
            }
            finally { System.Console.SetOut(console); }
            // After one frame the last thing logged is "ooo", and "kakaka" never appears.
            Assert.EndsWith("[log] ooo", output.ToString().Trim());
            Assert.DoesNotContain("kakaka", output.ToString());
        }

        [Fact]
        public void PlayOneShotGoesWhenItsAnimationAndParticlesEnd()
        {
            var effect = new GameObject("Effect");
            effect.SetActive(false);
            Animation animation = effect.AddComponent<Animation>();
            // A 0.5 s clip; `effect` also has a particle system child.
            animation.AddClip(new AnimationClip { length = 0.5f }, "Hit");
            var sparks = new GameObject("Sparks").AddComponent<ParticleSystem>();
            sparks.transform.parent = effect.transform;
            effect.AddComponent<BRPlayOneShot>();
            var flash = new GameObject("Flash");
            flash.SetActive(false);
            flash.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.5f }, "Flash");
            flash.AddComponent<BRPlayOneShot>();
            effect.SetActive(true);
            flash.SetActive(true);
            // After 5 frames (≈0.17 s) the flash still exists. After 20 (≈0.67 s) its 0.5 s clip
            // is over and it has destroyed itself, while the effect waits on its particles. After
            // 80 frames (≈2.67 s) the effect is gone too. The bool checks use Unity's
            // destroyed-object test.
            for (int i = 0; i < 5; i++) Engine.Frame(1f / 30);
            Assert.True(flash);
            for (int i = 0; i < 15; i++) Engine.Frame(1f / 30);
            Assert.False(flash);
            Assert.True(effect);
            for (int i = 0; i < 60; i++) Engine.Frame(1f / 30);
            Assert.False(effect);
        }

        class Handler : BRCollisionHandler
        {
            /// <summary>
            /// Counts the collision messages the handler receives.
            /// </summary>
            public int Hits;
            public override void OnCollisionEnter(Collision iCollision) { Hits++; }
        }

        [Fact]
        public void CollisionColliderReportsToTheHandlerAboveIt()
        {
            var root = new GameObject("Body");
            root.SetActive(false);
            Handler handler = root.AddComponent<Handler>();
            var part = new GameObject("Part");
            part.transform.parent = root.transform;
            part.AddComponent<BRCollisionCollider>();
            root.SetActive(true);
            // The message is sent to the child. The count on the root's handler shows the collider
            // passes it up to the handler on an ancestor.
            part.SendMessage("OnCollisionEnter", new Collision());
            Assert.Equal(1, handler.Hits);
        }
    }
}
