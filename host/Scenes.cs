using UnityEngine;

namespace Host
{
    /// <summary>Builds each scene's objects, as the scene files would hold them (they are not written).</summary>
    public static partial class Scenes
    {
        public static void Load(string iScene)
        {
            switch (iScene)
            {
                case "DALRIMEX_LOGO": Logo<Scene_DalrimexLogo>(); break;
                case "PROJECT_LOGO": Logo<Scene_ProjectLogo>(); break;
                case "TITLE": TitleScene(); break;
                case "MAIN": MainScene(); break;
                case "ENDING": EndingScene(); break;
                default: Debug.LogError("no scene " + iScene); break;
            }
        }
    }
}
