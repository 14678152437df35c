/*
 * Drives the title scene's asset download against a local `AssetServer` that serves files from a
 * temporary folder, with `http_proxy` redirecting the game's requests to it. Each test builds a
 * `Server`, optionally places PNGs under its Android folder, starts a `Play`, and calls
 * `Download`. `Download` starts the `DownloadView` and pumps frames until the log shows success or
 * error, or 20 seconds pass. The tests then check the order of the printed STATS lines, the cached
 * files, the saved version flag and the view's text and visibility. They also check that `Images`
 * and `SpriteRendererHelper` hand out the sprites made from the cached files.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DownloadTests
    {
        /// <summary>The stand-in asset server on a free loopback port, with http_proxy pointing the game's URL at it until disposed.</summary>
        sealed class Server : IDisposable
        {
            /// <summary>
            /// Each server gets its own GUID-named temp folder, so runs never share files.
            /// `Dispose` deletes the folder with everything in it.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "escape-assets-" + Guid.NewGuid().ToString("N"));
            readonly AssetServer mServer;
            /// <summary>
            /// The `http_proxy` value as it was before construction, restored by `Dispose`.
            /// </summary>
            readonly string mProxy = Environment.GetEnvironmentVariable("http_proxy");

            public Server()
            {
                Directory.CreateDirectory(Folder);
                // Port 0 lets the server take any free port. The chosen port is read back from
                // `Port` to build the proxy URL.
                mServer = AssetServer.Start(0, Folder);
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + mServer.Port);
            }

            /// <summary>Puts an image of the given size among the Android files.</summary>
            public void Image(string iName, int iWidth, int iHeight)
            {
                Directory.CreateDirectory(Path.Combine(Folder, "Android"));
                // The bytes are a PNG of a new texture of the given size. The tests compare only
                // these bytes and the decoded width and height.
                File.WriteAllBytes(Path.Combine(Folder, "Android", iName), new Texture2D(iWidth, iHeight).EncodeToPNG());
            }

            public void Dispose()
            {
                // The environment variable is put back first, then the server is stopped and the
                // folder removed.
                Environment.SetEnvironmentVariable("http_proxy", mProxy);
                mServer.Dispose();
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>Starts the title's download and runs frames until it ends (the requests run in real time).</summary>
        static DownloadView Download(Play iPlay)
        {
            // Runs six seconds of the title scene before its `DownloadView` is fetched and
            // started.
            iPlay.Do("wait 6");
            DownloadView view = Scene_Title.GetInstance()._DownloadView;
            view.startDownload();
            // The deadline is wall-clock time because the HTTP requests finish in real time, not
            // per frame. The loop ends on either STATS line or after 20 s, so a stalled download
            // fails the asserts instead of hanging the run.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!iPlay.Output.Contains("[log] STATS.SUCCESS") && !iPlay.Output.Contains("[log] STATS.ERROR") && DateTime.Now < deadline)
            {
                iPlay.Player.Frames(1);
                // The sleep between single frames gives the requests time to make progress.
                Thread.Sleep(5);
            }
            return view;
        }

        [Fact]
        public void TheTitleDownloadsAndCachesTheAssetSet()
        {
            using var server = new Server();
            server.Image("asset_01.png", 4, 2);
            server.Image("asset_02.png", 3, 5);
            using var play = new Play();
            DownloadView view = Download(play);
            string output = play.Output;
            // START must precede two NOW_SUCCESS lines, one for each of the two images served,
            // which must precede SUCCESS. `second` searches from just after `first`, so it finds a
            // later occurrence. Any `IndexOf` result of -1 breaks the chain, and the full output
            // becomes the failure message.
            int start = output.IndexOf("[log] STATS.START"), first = output.IndexOf("[log] STATS.NOW_SUCCESS");
            int second = output.IndexOf("[log] STATS.NOW_SUCCESS", first + 1), success = output.IndexOf("[log] STATS.SUCCESS");
            Assert.True(0 <= start && start < first && first < second && second < success, output);
            foreach (string name in new[] { "asset_01.png", "asset_02.png" })
                Assert.Equal(File.ReadAllBytes(Path.Combine(server.Folder, "Android", name)), File.ReadAllBytes(new Uri(DLManager.getFilePath(name)).LocalPath));
            string version = DLManager.GetInstance().AssetBundleVersion;
            // The version string begins with the platform folder name. After a successful
            // download, `PlayerPrefs` holds 1 under that string as key.
            Assert.StartsWith("Android_", version);
            Assert.Equal("Download Success", view._LoadingText.text);
            // The progress bar content ends with a width scale above zero and at most 1.
            Assert.InRange(view._Progress.transform.Find("bar/barContent").localScale.x, 0.001f, 1f);
            Assert.Equal(1, PlayerPrefs.GetInt(version, 0));
            Assert.False(view.gameObject.activeSelf);
        }

        [Fact]
        public void AFailingServerShowsTheError()
        {
            using var server = new Server();
            using var play = new Play();
            DownloadView view = Download(play);
            // Nothing was placed in the folder, so the download fails before any START line is
            // printed.
            Assert.Contains("[log] STATS.ERROR", play.Output);
            Assert.DoesNotContain("[log] STATS.START", play.Output);
            Assert.Equal("エラー：再起動してください", view._LoadingText.text);
            Assert.True(view.gameObject.activeSelf);
            // A failed download leaves the asset bundle version at its default.
            Assert.Equal(DLManager.DEFAULT_ASSET_BUNDLE_VERSION, DLManager.GetInstance().AssetBundleVersion);
        }

        [Fact]
        public void ImagesLoadTheCachedFilesAndAnAssetBundleSpriteShowsOne()
        {
            using var server = new Server();
            server.Image("asset_01.png", 4, 2);
            using var play = new Play();
            Download(play);
            Images images = new GameObject("Images").AddComponent<Images>();
            // `missing.png` is not served, so setup must still finish. The lookup for it returns
            // null.
            images._fileNames = new[] { "asset_01.png", "missing.png" };
            images.setup(Scene_Title.GetInstance().gameObject, "FinishImagesSetup");
            DateTime deadline = DateTime.Now.AddSeconds(20);
            // Setup loads from the cache in real time, so frames are pumped under the same kind of
            // 20 s deadline as `Download`.
            while (!images.isFinishSetup() && DateTime.Now < deadline) { play.Player.Frames(1); Thread.Sleep(5); }
            Assert.True(images.isFinishSetup());
            Sprite sprite = images.getSprite("asset_01.png");
            // The sprite keeps the 4×2 size of the served image.
            Assert.Equal(4, sprite.texture.width);
            Assert.Equal(2, sprite.texture.height);
            Assert.Null(images.getSprite("missing.png"));

            GameObject shown = new GameObject("Shown");
            // The helper is added while inactive so `_isAssetBundleSprite` and `_filePath` are set
            // before activation. On activation it then returns the very sprite instance `Images`
            // holds for that file.
            shown.SetActive(false);
            SpriteRendererHelper helper = shown.AddComponent<SpriteRendererHelper>();
            helper._isAssetBundleSprite = true;
            helper._filePath = "asset_01.png";
            shown.SetActive(true);
            Assert.Same(sprite, helper.getSprite());
        }
    }
}
