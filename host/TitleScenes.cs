/*
 * Builds the objects for the logo, title and ending scenes, which Scenes.Load picks by name, and
 * makes the UI and sound prefabs that Prefabs.UI returns by resource path. Every scene starts with
 * the tagged camera. The title scene adds the shared managers object, the ad and download objects,
 * the download view wired to Scene_Title and Menu_Title, the menu buttons, the music toggle and
 * the system menu. Prefabs.UI first answers a fixed list of UI paths, then sound effect paths
 * whose names parse as SEList values, then two music paths, and returns null for anything else.
 */
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Every scene has a camera; taps are read through it.</summary>
        static void Camera()
        {
            GameObject camera = Build.Obj("Main Camera", null, 0, 0, -1000);
            // The MainCamera tag is what Unity's Camera.main looks for.
            camera.tag = "MainCamera";
            camera.AddComponent<UnityEngine.Camera>();
        }

        static void Logo<T>() where T : Component
        {
            Camera();
            Build.Obj<UI_Manager>("UI_Manager");
            // The scene object is named after its type, so Logo<Scene_DalrimexLogo> makes an
            // object called Scene_DalrimexLogo.
            Build.Obj<T>(typeof(T).Name);
        }

        /// <summary>
        /// The managers share one object: those that keep themselves across scenes keep the others with them, and a
        /// second copy of the title removes its own whole object.
        /// </summary>
        static void Managers()
        {
            GameObject managers = Build.Obj("Managers");
            // On an active object, Unity runs each Awake as its component is added, so this list
            // also sets the order in which the managers wake.
            foreach (Type t in new[] { typeof(SaveData), typeof(Settings), typeof(SoundManager), typeof(TimerManager), typeof(TransitionManager),
                typeof(SceneManager), typeof(TouchHandler), typeof(TouchManager), typeof(GameSettings) })
                managers.AddComponent(t);
        }

        static void TitleScene()
        {
            Camera();
            Managers();
            GameObject ads = Build.Obj("AdfurikunUtility");
            ads.AddComponent<AdfurikunUtility>();
            ads.AddComponent<Ads>();
            Build.Obj<DLManager>("DLManager");

            DownloadView download = Build.Obj<DownloadView>("DownloadView", null, 0, 0, -10, false);
            download._LoadingText = Build.Text("LoadingText", download.transform, -200, 100);
            download._LoadingRateText = Build.Text("LoadingRateText", download.transform, -200, 50);
            Progress progress = Build.Obj<Progress>("Progress", download.transform, -200, 0);
            progress.bar = Build.Obj("bar", progress.transform);
            Build.Obj<SpriteRenderer>("barContent", progress.bar.transform);
            download._Progress = progress.gameObject;
            Build.Obj<Scene_Title>("Scene_Title")._DownloadView = download;
            // GameObject.Find looks up active objects by name, so this line must come after the
            // Scene_Title object is built just above.
            download._CallBackObj = GameObject.Find("Scene_Title");

            Menu_Title menu = Build.Obj<Menu_Title>("Menu_Title");
            menu._DownloadView = download;
            menu.transitions = new[] { Build.Anim(menu.gameObject, 0.5f, "Menu_Title_In") };
            Transform buttons = Build.Obj("buttons", menu.transform).transform;
            Build.Button<BRMenuButton>("btn_start", buttons, 0, -100, 300, 80);
            Build.Button<BRMenuButton>("btn_continue", buttons, 0, -200, 300, 80);
            Build.Button<BRMenuButton>("btn_moregames", buttons, 0, -300, 300, 80);

            ToggleButton bgm = Build.Button<ToggleButton>("btn_bgm", null, 250, 500);
            bgm.gameObject.AddComponent<BR_Button>();
            bgm.OnObject = Build.Obj<SpriteRenderer>("BGM_On", bgm.transform).gameObject;
            bgm.OffObject = Build.Obj<SpriteRenderer>("BGM_Off", bgm.transform).gameObject;

            Menu_SystemButton system = Build.Obj<Menu_SystemButton>("SystemMenu", null, -250, 500);
            system.openButton = Build.Button<BRMenuButton>("btn_system", system.transform, 0, 0);
            Transform sns = Build.Obj<Menu_Sns>("Sns", system.transform).transform;
            // Both social buttons sit at the same local position under Sns.
            system.menuButtons = new[] { Build.Button<BRMenuButton>("FaceBook", sns, 0, 0), Build.Button<BRMenuButton>("Twitter", sns, 0, 0) };
        }

        static void EndingScene()
        {
            Camera();
            Build.Obj<UI_Manager>("UI_Manager");
            Build.Obj<Scene_Ending>("Scene_Ending")._ClearTime = Build.Text("ClearTime", null, -200, 300);
        }
    }

    public static partial class Prefabs
    {
        static UnityEngine.Object UI(string iPath)
        {
            switch (iPath)
            {
                case "UIs/Menu_DalrimexLogo": return Menu<Menu_DalrimexLogo>("Menu_DalrimexLogo");
                case "UIs/Menu_ProjectLogo": return Menu<Menu_ProjectLogo>("Menu_ProjectLogo");
                case "UIs/WhiteBlind":
                    {
                        GameObject blind = Build.Obj("WhiteBlind");
                        blind.AddComponent<SpriteRenderer>();
                        // Setting playAutomatically to false stops the Animation from playing its
                        // default clip when the blind is made, so each fade clip plays only when
                        // it is requested by name.
                        Build.Anim(blind, 0.5f, TransitionManager.WHITE_FADE_IN_NAME, TransitionManager.WHITE_FADE_OUT_NAME).playAutomatically = false;
                        return blind;
                    }
                case "UIs/OpenDoor":
                    {
                        GameObject door = Build.Obj("OpenDoor");
                        door.AddComponent<SpriteRenderer>();
                        Build.Anim(door, 1f, "OpenDoor");
                        return door;
                    }
                case "UIs/EndDoor": return Build.Obj<SpriteRenderer>("EndDoor").gameObject;
                case "UIs/Menu_Ending":
                    {
                        Menu_Ending menu = Menu<Menu_Ending>("Menu_Ending");
                        Build.Button<BRMenuButton>("Btn_Title", menu.transform, 0, -300, 300, 80);
                        Build.Button<BRMenuButton>("Btn_Credit", menu.transform, 0, -400, 300, 80);
                        menu.viewCredit = Build.Obj("viewCredit", menu.transform, 0, 0, 0, false);
                        Build.Text("Credits", menu.viewCredit.transform, -200, 200, "Credits");
                        return menu.gameObject;
                    }
            }
            // A path such as Sounds/SE_OK passes because OK is an SEList name, and it gives a
            // half-second clip named SE_OK. Enum.TryParse also accepts a numeric string, so a path
            // like Sounds/SE_3 passes too.
            if (iPath.StartsWith("Sounds/SE_") && Enum.TryParse(iPath.Substring("Sounds/SE_".Length), out SEList _)) return new AudioClip { name = iPath.Substring("Sounds/".Length), length = 0.5f };
            if (iPath == "Sounds/BGM_001" || iPath == "Sounds/BGM_002")
            {
                // Music comes back as a looping AudioSource object named BGM_001 or BGM_002 that
                // holds a 60-second clip, not as a bare clip.
                AudioSource music = Build.Obj<AudioSource>(iPath.Substring("Sounds/".Length));
                music.clip = new AudioClip { name = music.name, length = 60f };
                music.loop = true;
                return music.gameObject;
            }
            return null;
        }

        /// <summary>A menu whose transition is one short clip on its own object.</summary>
        static T Menu<T>(string iName) where T : BRTransitionMenu
        {
            T menu = Build.Obj<T>(iName);
            // The transition clip is named after the menu plus _In, so Menu_Ending gets
            // Menu_Ending_In; Menu_Title follows the same pattern, built by hand in TitleScene.
            menu.transitions = new[] { Build.Anim(menu.gameObject, 0.5f, iName + "_In") };
            return menu;
        }
    }
}
