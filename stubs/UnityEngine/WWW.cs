// Stand-in for Unity's WWW request (http(s) URL or local file) and AssetBundle (a bundle holding one image as a Sprite).
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        volatile bool mIsDone;
        byte[] mBytes;
        string mError;
        AssetBundle mAssetBundle;

        public readonly string url;

        // Starts the request on a background task; a coroutine that yields it waits for isDone.
        public WWW(string iUrl)
        {
            url = iUrl;
            Task.Run(() => Fetch());
        }

        // The stand-in keeps no bundle cache of its own: it reads the URL (usually a cached file) each time.
        public static WWW LoadFromCacheOrDownload(string iUrl, int iVersion) { return new WWW(iUrl); }

        public bool isDone { get { return mIsDone; } }
        public string error { get { return mIsDone ? mError : null; } }
        public byte[] bytes { get { return mIsDone && mError == null ? mBytes : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        // The downloaded image as a bundle whose main asset is a Sprite; null before the end or after an error.
        public AssetBundle assetBundle
        {
            get
            {
                if (mAssetBundle == null && mIsDone && mError == null) mAssetBundle = new AssetBundle(mBytes);
                return mAssetBundle;
            }
        }

        public void Dispose() { mBytes = null; }

        void Fetch()
        {
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile) mBytes = File.ReadAllBytes(uri.LocalPath);
                else
                {
                    // The proxy settings are read at each request, so a changed http_proxy takes effect.
                    string proxy = Environment.GetEnvironmentVariable(uri.Scheme + "_proxy") ?? Environment.GetEnvironmentVariable(uri.Scheme.ToUpperInvariant() + "_PROXY");
                    var handler = new HttpClientHandler();
                    if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
                    using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) })
                    using (HttpResponseMessage response = client.GetAsync(uri).GetAwaiter().GetResult())
                    {
                        if (!response.IsSuccessStatusCode) mError = (int)response.StatusCode + " " + response.ReasonPhrase;
                        else mBytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    }
                }
            }
            catch (Exception e)
            {
                mError = e is HttpRequestException || e is TaskCanceledException ? "Cannot connect to destination host: " + e.Message : e.Message;
            }
            mIsDone = true;
        }
    }

    public class AssetBundle : Object
    {
        Object mMainAsset;

        internal AssetBundle(byte[] iBytes)
        {
            var texture = new Texture2D(0, 0);
            if (texture.LoadImage(iBytes))
                mMainAsset = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        // A Sprite of the bundle's image, null when the bytes were no image or the bundle was unloaded with true.
        public Object mainAsset { get { return mMainAsset; } }

        public void Unload(bool iUnloadAllLoadedObjects)
        {
            if (iUnloadAllLoadedObjects && mMainAsset != null) Object.Destroy(mMainAsset);
            mMainAsset = null;
        }
    }
}
