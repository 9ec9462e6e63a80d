/*
 * The four scenes, built in code as their scene files would hold them: the objects the scripts
 * find by name, the components and their serialized fields. SoundManages is built first in each,
 * so its clips are indexed before other scripts' Start asks for them.
 */
using Assets.Scripts.Communal;
using Assets.Scripts.Genuine_Validation;
using Assets.Scripts.Main;
using Assets.Scripts.SceneFri;
using Assets.Scripts.UIfoundScripts;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using static Player.Build;

namespace Player
{
    static class Scenes
    {
        static bool registered;

        /// <summary>Registers the assets and the four scene builders once.</summary>
        public static void Register()
        {
            if (registered)
            {
                return;
            }
            registered = true;
            RegisterAssets();
            Engine.RegisterScene("Mainscenes", Mainscenes);
            Engine.RegisterScene("SecScenes", SecScenes);
            Engine.RegisterScene("TryOnScenes", TryOnScenes);
            Engine.RegisterScene("ARscenes", ARscenes);
        }

        /// <summary>Loads a scene directly and runs its first frame.</summary>
        public static void Load(string name)
        {
            Register();
            Engine.LoadScene(name);
            Engine.Frame();
        }

        static void Mainscenes()
        {
            Sound();
            GameObject canvas = Canvas();
            Button[] buttons = new Button[10];
            UIButtons(canvas, "Story", "Video", "LivePicture", "StartAR").CopyTo(buttons, 0);
            Image picture = UIImage("BigPicture", canvas);
            buttons[4] = UIButton("ClosePicture", picture.gameObject);
            GameObject share = Obj("Share", canvas);
            UIButtons(share, "WeChat", "Moments", "QQ", "QZone", "Weibo").CopyTo(buttons, 5);
            Image loading = UIImage("Loading", canvas);
            Slider loadingSlider = UISlider("LoadingSlider", loading.gameObject);
            Image dialog = UIImage("UpdateDialog", canvas);
            Text version = UIText("Version", dialog.gameObject);
            Text size = UIText("Size", dialog.gameObject);
            Text notes = UIText("Notes", dialog.gameObject);
            Button[] dialogButtons = UIButtons(dialog.gameObject, "Later", "Update");
            GameObject flow = Obj("ScrollFlow", canvas);
            UI_Control_ScrollFlow scroll = flow.AddComponent<UI_Control_ScrollFlow>();
            for (int i = 1; i <= 5; i++)
            {
                Obj("Item " + i, flow).AddComponent<UI_Control_ScrollFlow_Item>();
            }
            Add<testrefsh>(flow, "_ScrollFlow", scroll);

            GameObject ui = Obj("UIClassManager", null);
            ui.AddComponent<ShareSDK>();
            Add<UIClassManager>(ui, "m_Btns", buttons, "m_Image", picture, "m_ShareBtn", share);
            Add<UpdateRemind>(Obj("UpdateRemind", null), "m_Btns", dialogButtons, "m_Image", dialog,
                "m_VersionTxt", version, "m_SizeTxt", size, "m_ContentTxt", notes);
            Add<LoadSecenEvent>(Obj("LoadSecenEvent", null), "m_loadImage", loading, "m_Slider", loadingSlider);
        }

        static void SecScenes()
        {
            Sound();
            GameObject canvas = Canvas();
            Image[] pages = Pages(canvas, "Page", 7);
            Image hint = UIImage("Hint", canvas);
            string[] names = { "Home", "Scan", "StartAR", "Back", "CloseHint", "Boss", "Return", "Restart", "Screenshot", "Mute", "Transition", "EnterAR", "Retry" };
            Button[] buttons = new Button[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                buttons[i] = UIButton(names[i], i == 2 || i == 11 ? pages[4].gameObject : i == 4 ? hint.gameObject : canvas);
            }
            Image shade = UIImage("Shade", canvas);
            GameObject scanCamera = Obj("ScanCamera", null);
            scanCamera.AddComponent<Camera>();
            Slider loadingSlider = UISlider("LoadingSlider", pages[6].gameObject);
            Slider transition = UISlider("TransitionSlider", pages[6].gameObject);

            Add<UIClassSecondLevel>(Obj("UIClassSecondLevel", null), "m_Btns", buttons, "m_Images", pages, "m_Hint", hint,
                "m_ScanCamera", scanCamera, "shadeImage", shade, "NewImage", new Sprite("Muted"), "OldImage", buttons[9].image.sprite);
            Add<LoadScenesManager>(Obj("LoadScenesManager", null), "m_slider", loadingSlider);
            Add<LoadingIntenface>(Obj("LoadingIntenface", null), "m_Slider", transition);
        }

        static void TryOnScenes()
        {
            Sound();
            GameObject canvas = Canvas();
            Image[] pages = Pages(canvas, "Page", 3);
            Slider loadingSlider = UISlider("LoadingSlider", pages[2].gameObject);
            Button[] buttons = new Button[15];
            for (int i = 0; i < 10; i++)
            {
                buttons[i] = UIButton("Model " + (i + 1), canvas);
            }
            UIButtons(canvas, "Back", "Screenshot", "Mute", "ScanAgain", "Exit").CopyTo(buttons, 10);
            Image shade = UIImage("Shade", canvas);
            Slider contentSlider = UISlider("ContentSlider", canvas);
            MainCamera("ARCamera");

            GameObject card = Obj("Card 3", null);
            card.AddComponent<TrackableBehaviour>();
            card.AddComponent<ImageTargetTrail>();
            GameObject target = Obj("ImageTarget 3", card);
            GameObject model = Obj("AR_JT_3", target);
            Material material = Model(model);
            Add<PlayAnimationGenuineValidation>(model, "m_Trans", Animated(model, "AR_JT_3_qianting@1", "AR_JT_3_qianting@2"),
                "m_LightSource", Obj("Lamp", model));
            model.AddComponent<PlayOnClick>();
            Add<DrawThird>(target, "RenderTextureCamera", CaptureCamera("Capture 3", card), "myMat", material, "m_Obj", model);
            ScanPlane().AddComponent<ScanArea>();

            GameObject parentCard = Obj("CardParent", null);
            Add<TryOnUIManager>(Obj("TryOnUIManager", null), "m_Images", pages, "m_Buttons", buttons, "shadeImage", shade,
                "NewImage", new Sprite("Muted"), "OldImage", buttons[12].image.sprite);
            Add<TryOnLoadingScenes>(Obj("TryOnLoadingScenes", null), "m_Slider", loadingSlider);
            Add<LoadModelClassSecond>(Obj("LoadModelClassSecond", null), "m_ParentCard", parentCard,
                "m_CardCamera", OrbitCamera("CardCamera", parentCard.transform));
            Add<ContentLoadingInterface>(Obj("ContentLoadingInterface", null), "m_SliderLoad", contentSlider);
        }

        static void ARscenes()
        {
            Sound();
            GameObject canvas = Canvas();
            Image[] pages = Pages(canvas, "Page", 3);
            Image[] prompts = { UIImage("Prompt 1", pages[0].gameObject), UIImage("Prompt 2", pages[0].gameObject) };
            Slider loadingSlider = UISlider("LoadingSlider", pages[2].gameObject);
            Image[] phones = { UIImage("Phone 1", canvas), UIImage("Phone 2", canvas) };
            Button[] phoneButtons = { UIButton("Answer", phones[0].gameObject), UIButton("Call", phones[1].gameObject) };
            GameObject hint = Obj("Hint", canvas);
            Button[] buttons = new Button[7];
            UIButtons(canvas, "Home", "Exit", "Screenshot", "Mute", "Rescan", "Demo").CopyTo(buttons, 0);
            buttons[6] = UIButton("CloseHint", hint);
            Image shade = UIImage("Shade", canvas);
            Slider contentSlider = UISlider("ContentSlider", canvas);
            MainCamera("ARCamera").AddComponent<DuiJiao>();
            Add<PlaneArea>(ScanPlane(), "plane_Green", new Material("green"), "plane_Red", new Material("red"), "plane_Noting", new Material("nothing"));
            GameObject leaveParent = Obj("LeaveCardParent", null);
            GameObject leaveCamera = OrbitCamera("LeaveCardCamera", leaveParent.transform);
            GameObject unidentified = Obj("Unidentified", null);
            Transform[] unknown = new Transform[10];
            for (int n = 1; n <= 10; n++)
            {
                unknown[n - 1] = Obj("Unidentified " + n, unidentified, false).transform;
                Card(n);
            }

            Add<TrafficUIManager>(Obj("TrafficUIManager", null), "m_Images", pages, "m_Buttons", buttons, "shadeImage", shade,
                "NewImage", new Sprite("Muted"), "OldImage", buttons[3].image.sprite, "promptMessage", prompts,
                "m_phoneInterface", phones, "m_phoneBtns", phoneButtons, "m_Hint", hint);
            Add<TrafficLoadObjManager>(Obj("TrafficLoadObjManager", null), "m_LeaveCardParent", leaveParent,
                "m_LeaveCardCamera", leaveCamera, "m_unidentification", unknown);
            Add<LoadingSceneEventManager>(Obj("LoadingSceneEventManager", null), "m_slider", loadingSlider);
            Add<ContentLoadingInterface>(Obj("ContentLoadingInterface", null), "m_SliderLoad", contentSlider);
            Obj("ModelsClassManager", null).AddComponent<ModelsClassManager>();
            GameObject visible = Obj("GameObjVisibleFri", null);
            Add<GameObjVisibleFri>(visible, "m_Obj", Obj("VisibleFri", visible), "m_ObjSec", Obj("VisibleSec", visible));
        }

        /// <summary>Card n: the tracked object holding Target Content n, which holds ImageTarget n
        /// (the content that leaves the card and comes back) with the card's model and scripts.</summary>
        static void Card(int n)
        {
            GameObject card = Obj("Card " + n, null);
            card.AddComponent<TrackableBehaviour>();
            GameObject target = Obj("ImageTarget " + n, Obj("Target Content " + n, card));
            target.transform.localScale = new Vector3(67.2f, 67.2f, 67.2f);
            GameObject model = Obj("AR_JT_" + n, target);
            Material material = Model(model);
            Camera capture = CaptureCamera("Capture " + n, card);
            GameObject arrow = Obj("Arrow " + n, model);
            object[] draw = { "RenderTextureCamera", capture, "myMat", material, "m_Obj", model };
            switch (n)
            {
                case 1:
                    card.AddComponent<ImageTargetFrist>();
                    Add<DrawFrist>(target, draw);
                    Transform bus = Animated(Obj("Bus", model), "Take 001");
                    bus.gameObject.AddComponent<PlayAnimationFristOnClickBus>();
                    Transform taxi = Animated(Obj("Taxi", model), "Take 001");
                    taxi.gameObject.AddComponent<PlayAnimationFristOnClickTaxi>();
                    Transform boy = Animated(Obj("Boy", model), "ar_jt_1_jqr@1", "ar_jt_1_jqr@2");
                    boy.gameObject.AddComponent<PlayAnimationFristRunBoy>();
                    Add<PlayAnimationFrist>(model, "m_Bus", bus, "m_Taxi", taxi, "m_Runboy", boy, "m_Red", Obj("Red", model).transform,
                        "m_Green", Obj("Green", model).transform, "m_ArrowMark", arrow);
                    break;
                case 2:
                    card.AddComponent<ImageTargetSecond>();
                    Add<DrawSecond>(target, "RenderTextureCamera", capture, "myMat", material);
                    Add<playAnimationSec>(target, "m_Obj", model, "m_Trans", Animated(model, "AR_JT_2@1", "AR_JT_2@2"), "m_ArrowMark", arrow);
                    break;
                case 3:
                    card.AddComponent<ImageTargetThird>();
                    Add<DrawThird>(target, draw);
                    Add<PlayAnimationThird>(model, "m_Trans", Animated(model, "AR_JT_3_qianting@1", "AR_JT_3_qianting@2"),
                        "m_LightSource", Obj("Lamp", model), "m_ArrowMark", arrow);
                    model.AddComponent<PlayAnimationThirdOnClick>();
                    break;
                case 4:
                    card.AddComponent<ImageTargetFourth>();
                    Add<DrawFourth>(target, draw);
                    Add<PlayAnimationFourth>(model, "m_Trans", Obj("Train", model).transform, "m_ArrowMark", arrow);
                    break;
                case 5:
                    card.AddComponent<ImageTargetFifth>();
                    Add<DrawFifth>(target, draw);
                    Add<PlayAnimationFifth>(model, "m_Trans", Animated(model, "Take 001"), "m_ObjRotate", Obj("Wheel", model),
                        "m_bg", Obj("Background", model).transform, "m_arrowMark", arrow);
                    break;
                case 6:
                    card.AddComponent<ImageTargetSixth>();
                    Add<DrawSixth>(target, draw);
                    Transform tank = Animated(Obj("Tank", model), "Take 001");
                    tank.gameObject.AddComponent<SixthSceneModelOnClick>();
                    Add<PlayAnimationSixth>(model, "m_Tank", tank, "m_Shell", Animated(Obj("Shell", model), "Tank"),
                        "m_SmoothBore", Effect("SmoothBore", model, 1f), "m_SmoothBorePrant", Obj("Muzzle", model),
                        "m_GuidedMissile", Effect("Missile", model, 2f), "m_GuidedMissileParent", Obj("MissileParent", model),
                        "m_Explode", Effect("Explosion", model, 1.5f), "m_ExplodeParent", Obj("ExplosionParent", model), "m_ArrowMark", arrow);
                    Obj("InstantsTarget", model);
                    Tagged("AR_JT_6_TreeFri", model, "tanksFri");
                    Tagged("AR_JT_6_TreeSec", model, "tanksSec");
                    Tagged("AR_JT_6_TreeThr", model, "tanksThi");
                    Obj("Spawn6", model).AddComponent<SixthScenesModelsMove>();
                    Obj("End6", model).AddComponent<SixthScenesModelsDelete>();
                    break;
                case 7:
                    card.AddComponent<ImageTargetSeventh>();
                    Add<DrawSeventh>(target, draw);
                    Model(Obj("shui", model));
                    GameObject gulls = Obj("Gulls", model);
                    GameObject gull = Obj("GullPoint 1", model);
                    Add<PlayAnimationSeventh>(model, "m_Trans", Animated(model, "AR_JT_7@2"), "m_TargetFri", gull.transform,
                        "m_TargetSec", Obj("GullPoint 2", model).transform, "m_TargetParent", gulls.transform, "m_ArrowMark", arrow);
                    Add<PlayAnimationSeventhOnClick>(Obj("Spawn7", model), "m_TargetModels", gull, "m_Paretn", gulls);
                    Obj("End7", model).AddComponent<PlayAnimationSeventhDestory>();
                    break;
                case 8:
                    card.AddComponent<ImageTargetEighth>();
                    Add<DrawEighth>(target, draw);
                    Transform airships = Obj("Airships", model).transform;
                    Transform airship = Obj("AirshipPoint 1", model).transform;
                    Add<PlayAnimationEighth>(model, "m_Trans", Animated(model, "AR_JT_8@1", "AR_JT_8@2"), "m_Obj", Obj("Smoke", model),
                        "m_parent", airships, "m_TrangetFri", airship, "m_TrangetSec", Obj("AirshipPoint 2", model).transform, "m_ArrowMark", arrow);
                    Add<PlayAnimationEighthInstantita>(Obj("Spawn8", model), "m_parent", airships, "m_Target", airship);
                    Obj("End8", model).AddComponent<PlayAnimationEighthDestory>();
                    break;
                case 9:
                    card.AddComponent<IamgeTargetNinth>();
                    Add<DrawNinth>(target, draw);
                    Add<PlayAnimationNinthScene>(model, "m_Trans", Animated(model, "AR_JT_9@1", "AR_JT_9@2", "AR_JT_9@3", "AR_JT_9@4"), "m_ArrowMark", arrow);
                    model.AddComponent<NinthScenesOnClick>();
                    Obj("MonsterSpawn", model);
                    Add<NinthSceneSpawn>(Tagged("Tree 9", Obj("AR_JT_9_model", model), "trees"), "speed", 1f, "moveZ", true);
                    GameObject tree = Add<NinthSceneSpawn>(Tagged("Tree 9", model, "trees", false), "speed", 1f, "moveZ", true).gameObject;
                    Add<NinthSceneMove>(Obj("Spawn9", model), "m_Models", tree);
                    Obj("End9", model).AddComponent<NinthSceneDelete>();
                    break;
                case 10:
                    card.AddComponent<ImageTargetTenth>();
                    Add<DrawTenth>(target, draw);
                    Add<PlayAnimationTenth>(model, "m_Cow", Animated(Obj("Cow", model), "Cow@1"),
                        "m_Ambulance", Animated(Obj("Ambulance", model), "AR_10_che@1", "AR_10_che@2", "AR_10_che@3", "AR_10_che@4"),
                        "m_StretcherCow", Obj("StretcherCow", model));
                    break;
            }
        }

        /// <summary>A hidden effect that the card-6 script copies; each copy destroys itself after its time.</summary>
        static GameObject Effect(string name, GameObject parent, float seconds)
        {
            return Add<PlayAnimationSixthDestroy>(Obj(name, parent, false), "Times", seconds).gameObject;
        }
    }
}
