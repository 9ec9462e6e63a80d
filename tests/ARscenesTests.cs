/*
 * ARscenes: the scan of a card and its reveal, leaving and returning to the card, the ten cards'
 * animations, the interface buttons, autofocus and the calls wired to controls; then the scan rules
 * (first card holds the scene, loss before success, plane outside the frame, leave poses per card).
 */
using System.IO;
using System.Text.RegularExpressions;
using Assets.Scripts.SceneFri;
using Assets.Scripts.UIfoundScripts;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test derives from PlayerTest, so it gets its own data folder and the player's printed
    /// lines collect in Log; most tests end by checking that Log holds no "[error]" line.
    /// </summary>
    public class ARscenesTests : PlayerTest
    {
        /// <summary>Loads ARscenes, finds card n and waits for the reveal.</summary>
        private void Scan(int n)
        {
            // The 2.1-second wait covers the whole reveal: Scan_reveals_the_found_card shows the
            // prompts changing by 0.6 seconds and the card's content in place after a further 1.5,
            // which totals 2.1.
            Load("ARscenes");
            Run("found Card " + n, "wait 2.1");
        }

        /// <summary>
        /// Looks up the object's Animation component and asks whether the named clip is playing; if
        /// no object has that name, Find returns null and the call fails with an exception rather
        /// than returning false.
        /// </summary>
        private static bool Plays(string name, string clip)
        {
            return Get<Animation>(name).IsPlaying(clip);
        }

        /// <summary>
        /// Counts exact occurrences of a text in the whole Log. Regex.Escape makes brackets and
        /// dots literal, so "[sound] 4-1" is not read as a character class, and matches do not
        /// overlap.
        /// </summary>
        private int Count(string line)
        {
            return Regex.Matches(Log, Regex.Escape(line)).Count;
        }

        /// <summary>
        /// Reads the y Euler angle of the local rotation, which Unity reports in the range 0 to
        /// 360.
        /// </summary>
        private static float Yaw(string name)
        {
            return Find(name).transform.localRotation.eulerAngles.y;
        }

        /// <summary>
        /// Gives the forward turn between two angles, folded into 0 to 360: from 355 to 5 gives (5
        /// - 355 + 360) % 360 = 10, so a wrap past 360 still reads as a small turn, while a
        /// 10-degree backward turn reads as 350.
        /// </summary>
        private static float Turned(float from, float to)
        {
            return (to - from + 360) % 360;
        }

        /// <summary>
        /// Passes when actual lies between expected minus within and expected plus within, with
        /// both ends included.
        /// </summary>
        private static void Near(float expected, float actual, float within = 0.5f)
        {
            Assert.InRange(actual, expected - within, expected + within);
        }

        /// <summary>
        /// Runs the same reveal checks once for each of the ten cards.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(7)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(10)]
        public void Scan_reveals_the_found_card(int n)
        {
            Load("ARscenes");
            // Prompt 1 is captured before the scan because GameObject.Find only returns active
            // objects, and the test still checks its activeSelf after it is hidden.
            GameObject prompt1 = Find("Prompt 1");
            // At 0.6 seconds the scan is midway: prompt 1 has gone and prompt 2 and the slider
            // show, but neither the card model nor page 1 exists yet.
            Run("found Card " + n, "wait 0.6");
            Assert.False(prompt1.activeSelf);
            Assert.NotNull(Find("Prompt 2"));
            Assert.NotNull(Find("ContentSlider"));
            // Prompt 2 is held for the same reason as prompt 1, because it is hidden by the end.
            GameObject prompt2 = Find("Prompt 2");
            Assert.Null(Find("AR_JT_" + n));
            Assert.Null(Find("Page 1"));

            // A further 1.5 seconds makes 2.1 in total. After that the scene id equals the card
            // number, the manager reports success, and page 0 and the scanning plane are gone.
            Run("wait 1.5");
            Assert.Equal(n, PlaneArea._InstenceArea.SceneID);
            Assert.True(TrafficLoadObjManager._Instance.isScanSucceed);
            Assert.NotNull(Find("Unidentified " + n));
            Assert.NotNull(Find("Page 1"));
            Assert.Null(Find("Page 0"));
            Assert.False(prompt1.activeSelf || prompt2.activeSelf);
            Assert.Null(Find("Plane"));
            Assert.NotNull(Find("AR_JT_" + n));
            // The card's capture camera is disabled after the reveal, and its target texture is
            // the very same object as the main texture on the model's material, which Assert.Same
            // checks by reference.
            Camera capture = Get<Camera>("Capture " + n);
            Assert.False(capture.enabled);
            Assert.Same(capture.targetTexture, Get<Renderer>("AR_JT_" + n).material.GetTexture("_MainTex"));
            Assert.Contains(">>>>> 扫描成功", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card_content_leaves_with_the_card_and_returns()
        {
            Scan(1);
            // The transform of ImageTarget 1 is held so that its parent can be compared after the
            // card is lost and found again.
            Transform content = Find("ImageTarget 1").transform;
            // Losing the card after a successful scan reparents the content under LeaveCardParent
            // and brings up LeaveCardCamera, while the model itself stays.
            Run("lost Card 1");
            Assert.Same(Find("LeaveCardParent").transform, content.parent);
            Assert.NotNull(Find("LeaveCardCamera"));
            Assert.NotNull(Find("AR_JT_1"));
            Transform camera = Find("LeaveCardCamera").transform;
            float yaw = camera.eulerAngles.y;
            // A horizontal drag of 2 must turn the leave camera's yaw forward by 10 degrees,
            // within 0.5. Turned folds the change, so a wrap past 360 still reads as 10.
            Run("drag 2 0");
            Near(10, Turned(yaw, camera.eulerAngles.y));

            // Finding the card again puts the content back under Target Content 1 at the origin
            // with an x scale of 67.2, checked to 3 decimals, and removes the leave camera.
            Run("found Card 1");
            Assert.Same(Find("Target Content 1").transform, content.parent);
            Assert.Equal(Vector3.zero, content.localPosition);
            Assert.Equal(67.2f, content.localScale.x, 3);
            Assert.Null(Find("LeaveCardCamera"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card1_traffic_light_bus_taxi_and_boy()
        {
            Scan(1);
            // Right after the reveal the taxi plays, the looping sound 1-0 runs and the light is
            // green.
            Assert.True(Plays("Taxi", "Take 001"));
            Assert.Contains("[sound] 1-0 (loop)", Log);
            Assert.Contains("[sound] green", Log);
            Assert.NotNull(Find("Green"));
            Assert.Null(Find("Red"));
            // The three taps are checked as one block of lines with carriage returns removed. Bus,
            // taxi and boy must therefore log in that order with nothing between them, and a boy
            // tap while the light is green plays clip @1 and the malu sound.
            Run("tap Bus", "tap Taxi", "tap Boy");
            Assert.Contains("[sound] 1-1\n[sound] 1-2\n[anim] Boy plays ar_jt_1_jqr@1\n[sound] malu", Log.Replace("\r", ""));
            Assert.Null(Find("Arrow 1"));

            // After 6.2 seconds the light is red and the bus drives. A boy tap now only logs the
            // red sound as the last line, and the boy clip count stays at one.
            Run("wait 6.2");
            Assert.True(Plays("Bus", "Take 001"));
            Assert.NotNull(Find("Red"));
            Assert.Null(Find("Green"));
            Run("tap Boy");
            Assert.EndsWith("[sound] red", Log.TrimEnd());
            Assert.Equal(1, Count("plays ar_jt_1_jqr"));

            // Two seconds later the light is green again and the arrow appears. Green has sounded
            // twice by now, and a boy tap plays clip @2 instead of @1.
            Run("wait 2");
            Assert.NotNull(Find("Green"));
            Assert.Null(Find("Red"));
            Assert.NotNull(Find("Arrow 1"));
            Assert.Equal(2, Count("[sound] green"));
            Run("tap Boy");
            Assert.Contains("[anim] Boy plays ar_jt_1_jqr@2", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card2_phone_rings_and_answer_plays_reaction()
        {
            Scan(2);
            Assert.True(Plays("AR_JT_2", "AR_JT_2@1"));
            // The looping sound and sound 2-9 must be consecutive lines in the log.
            Assert.Contains("[sound] 2-0 (loop)\n[sound] 2-9", Log.Replace("\r", ""));
            Assert.NotNull(Find("Phone 1"));
            Assert.Null(Find("Arrow 2"));

            // Answer hides the phone and switches to clip @2 with sound 2-1. The arrow stays
            // hidden until clip @1 resumes 2.1 seconds later.
            Run("click Answer");
            Assert.Null(Find("Phone 1"));
            Assert.True(Plays("AR_JT_2", "AR_JT_2@2"));
            Assert.Contains("[sound] 2-1", Log);
            Assert.Null(Find("Arrow 2"));
            Run("wait 2.1");
            Assert.True(Plays("AR_JT_2", "AR_JT_2@1"));
            Assert.NotNull(Find("Arrow 2"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card3_tap_plays_dive_with_lamp()
        {
            Scan(3);
            Assert.Contains("[sound] 3-0 (loop)", Log);
            Assert.Null(Find("Lamp"));
            // Tapping the model swaps in the @2 clip, sound 3-2 and the lamp. After 2.1 seconds
            // clip @1 returns, the lamp hides and the arrow shows.
            Run("tap AR_JT_3");
            Assert.True(Plays("AR_JT_3", "AR_JT_3_qianting@2"));
            Assert.Contains("[sound] 3-2", Log);
            Assert.NotNull(Find("Lamp"));
            Assert.Null(Find("Arrow 3"));

            Run("wait 2.1");
            Assert.True(Plays("AR_JT_3", "AR_JT_3_qianting@1"));
            Assert.Null(Find("Lamp"));
            Assert.NotNull(Find("Arrow 3"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card4_train_spins_and_tap_switches_speed()
        {
            Scan(4);
            // After card 4's reveal no object named ARCamera remains.
            Assert.Null(Find("ARCamera"));
            Assert.Contains("[sound] 4-0 (loop)", Log);
            // The spin rate is measured as the forward yaw change over one second, which is about
            // 10 degrees before any tap.
            float yaw = Yaw("Train");
            Run("wait 1");
            Near(10, Turned(yaw, Yaw("Train")));

            // The first tap raises the rate to about 28 degrees per second. It also hides the
            // arrow, which is back by 1.6 seconds after the tap.
            Run("tap AR_JT_4");
            Assert.Contains("[sound] 4-1", Log);
            Assert.Null(Find("Arrow 4"));
            yaw = Yaw("Train");
            Run("wait 1");
            Near(28, Turned(yaw, Yaw("Train")));
            Run("wait 0.6");
            Assert.NotNull(Find("Arrow 4"));

            // A second tap changes the rate to about 15 degrees per second and plays sound 4-1
            // again, so each tap sounds it.
            Run("tap AR_JT_4");
            yaw = Yaw("Train");
            Run("wait 1");
            Near(15, Turned(yaw, Yaw("Train")));
            Assert.Equal(2, Count("[sound] 4-1"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card5_parts_turn_and_tap_plays_take()
        {
            Scan(5);
            Assert.Contains("[sound] 5-0 (loop)", Log);
            // The background's z angle is measured over one second and reads 350 after Turned's
            // folding, which is what a 10-degree backward turn also gives.
            float bg = Find("Background").transform.localRotation.eulerAngles.z;
            Run("wait 1");
            Near(350, Turned(bg, Find("Background").transform.localRotation.eulerAngles.z));
            // The wheel is sampled over only 0.03 seconds and reads 336 after folding.
            float wheel = Find("Wheel").transform.localRotation.eulerAngles.z;
            Run("wait 0.03");
            Near(336, Turned(wheel, Find("Wheel").transform.localRotation.eulerAngles.z));

            // Two quick taps play the take only once. Sound 5-2 follows one second later, and the
            // arrow stays hidden until one second after that.
            Run("tap AR_JT_5", "tap AR_JT_5");
            Assert.Equal(1, Count("[anim] AR_JT_5 plays Take 001"));
            Assert.Contains("[sound] 5-1", Log);
            Assert.Null(Find("Arrow 5"));
            Assert.DoesNotContain("[sound] 5-2", Log);
            Run("wait 1");
            Assert.Contains("[sound] 5-2", Log);
            Assert.Null(Find("Arrow 5"));
            Run("wait 1");
            Assert.NotNull(Find("Arrow 5"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card6_tank_fires_and_trees_spawn()
        {
            Scan(6);
            Assert.Contains("[sound] 6-0 (loop)", Log);
            // The first tap fires a SmoothBore clone parented to Muzzle, and that clone is gone
            // 1.1 seconds later.
            Run("tap Tank");
            Assert.Contains("[sound] 6-1", Log);
            Assert.Same(Find("Muzzle").transform, Find("SmoothBore(Clone)").transform.parent);
            Run("wait 1.1");
            Assert.Null(Find("SmoothBore(Clone)"));

            // The second tap plays the shell's Tank clip and places an explosion under
            // ExplosionParent. The missile appears by 1 second. By 1.6 seconds the explosion is
            // gone and sound 6-3 has played, and by 3 seconds the missile is gone.
            Run("tap Tank");
            Assert.True(Plays("Shell", "Tank"));
            Assert.Contains("[sound] 6-2", Log);
            Assert.Same(Find("ExplosionParent").transform, Find("Explosion(Clone)").transform.parent);
            Run("wait 1");
            Assert.Same(Find("MissileParent").transform, Find("Missile(Clone)").transform.parent);
            Assert.DoesNotContain("[sound] 6-3", Log);
            Run("wait 0.6");
            Assert.Null(Find("Explosion(Clone)"));
            Assert.NotNull(Find("Missile(Clone)"));
            Assert.Contains("[sound] 6-3", Log);
            Run("wait 1.4");
            Assert.Null(Find("Missile(Clone)"));

            // The trigger command drives the spawner directly: the tree clone is parented to
            // AR_JT_6 at the local position of InstantsTarget, and End6 destroys that clone.
            Run("trigger Spawn6 AR_JT_6_TreeFri");
            Transform tree = Find("AR_JT_6_TreeFri(Clone)").transform;
            Assert.Same(Find("AR_JT_6").transform, tree.parent);
            Assert.Equal(Find("InstantsTarget").transform.localPosition, tree.localPosition);
            Run("trigger End6 AR_JT_6_TreeFri(Clone)");
            Assert.Null(Find("AR_JT_6_TreeFri(Clone)"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card7_water_scrolls_and_gulls_respawn()
        {
            Scan(7);
            // The water's x texture offset divided by Time.time is checked at fixed points: 0.3
            // before the tap, 0.9 one second after it, and 0.3 again a second later, when the
            // arrow also shows.
            Material water = Get<Renderer>("shui").material;
            Near(0.3f, water.GetTextureOffset("_MainTex").x / Time.time, 0.01f);
            Run("tap AR_JT_7");
            Assert.True(Plays("AR_JT_7", "AR_JT_7@2"));
            Assert.Contains("[sound] 7-1", Log);
            Assert.Null(Find("Arrow 7"));
            Run("wait 1");
            Near(0.9f, water.GetTextureOffset("_MainTex").x / Time.time, 0.01f);
            Run("wait 1");
            Near(0.3f, water.GetTextureOffset("_MainTex").x / Time.time, 0.01f);
            Assert.NotNull(Find("Arrow 7"));

            Transform gulls = Find("Gulls").transform;
            // Gulls starts with two clones. One spawn makes three, and two ends leave one, so each
            // End7 call removes one clone of that name.
            Assert.Equal(2, gulls.childCount);
            Assert.Equal("AR_JT_7Scene(Clone)", gulls.GetChild(0).name);
            Run("trigger Spawn7 AR_JT_7Scene(Clone)");
            Assert.Equal(3, gulls.childCount);
            Run("trigger End7 AR_JT_7Scene(Clone)", "trigger End7 AR_JT_7Scene(Clone)");
            Assert.Equal(1, gulls.childCount);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card8_tap_plays_flight_and_airships_respawn()
        {
            Scan(8);
            Assert.Contains("[sound] 8-0 (loop)", Log);
            Assert.Null(Find("Smoke"));
            // Two taps sound 8-1 only once. Clip @2 plays with the smoke, and 2 seconds later clip
            // @1 returns with the arrow.
            Run("tap AR_JT_8", "tap AR_JT_8");
            Assert.Equal(1, Count("[sound] 8-1"));
            Assert.True(Plays("AR_JT_8", "AR_JT_8@2"));
            Assert.NotNull(Find("Smoke"));
            Assert.Null(Find("Arrow 8"));
            Run("wait 2");
            Assert.True(Plays("AR_JT_8", "AR_JT_8@1"));
            Assert.NotNull(Find("Arrow 8"));

            Transform airships = Find("Airships").transform;
            // Starting from two airships, a spawn appends the new clone as the last child at index
            // 2, and an end brings the count back to two.
            Assert.Equal(2, airships.childCount);
            Run("trigger Spawn8 AR_JT_8Scene(Clone)");
            Assert.Equal(3, airships.childCount);
            Assert.Equal("AR_JT_8Scene(Clone)", airships.GetChild(2).name);
            Run("trigger End8 AR_JT_8Scene(Clone)");
            Assert.Equal(2, airships.childCount);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card9_tap_runs_clip_sequence_and_trees_move()
        {
            Scan(9);
            Assert.True(Plays("AR_JT_9", "AR_JT_9@1"));
            Assert.Contains("[sound] 9-0 (loop)", Log);
            Transform tree = Find("Tree 9").transform;
            // The tree's world position is kept so the test can show it has moved by the end of
            // the tap sequence.
            Vector3 from = tree.position;
            // The sequence after a tap is: @2 with 9-1, then 9-9 after 1 second, @4 at 2 seconds,
            // @3 with a second 9-1 at 4 seconds, and back to @1 with the arrow at 6 seconds.
            Run("tap AR_JT_9");
            Assert.True(Plays("AR_JT_9", "AR_JT_9@2"));
            Assert.Contains("[sound] 9-1", Log);
            Assert.Null(Find("Arrow 9"));
            Run("wait 1");
            Assert.Contains("[sound] 9-9", Log);
            Run("wait 1");
            Assert.True(Plays("AR_JT_9", "AR_JT_9@4"));
            Run("wait 2");
            Assert.True(Plays("AR_JT_9", "AR_JT_9@3"));
            Assert.Equal(2, Count("[sound] 9-1"));
            Assert.Null(Find("Arrow 9"));
            Run("wait 2");
            Assert.True(Plays("AR_JT_9", "AR_JT_9@1"));
            Assert.NotNull(Find("Arrow 9"));
            Assert.NotEqual(from, tree.position);

            Run("trigger Spawn9 Tree 9");
            // A spawned tree is parented to AR_JT_9_model, and End9 destroys it by its clone name.
            Assert.Same(Find("AR_JT_9_model").transform, Find("Tree 9(Clone)").transform.parent);
            Run("trigger End9 Tree 9(Clone)");
            Assert.Null(Find("Tree 9(Clone)"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Card10_cow_falls_phone_calls_ambulance_and_starts_over()
        {
            Scan(10);
            // No tap is needed here. The cow clip starts at once, 10-0 sounds by 1.8 seconds, and
            // the phone appears with 10-9 by 3.9 seconds.
            Assert.True(Plays("Cow", "Cow@1"));
            Assert.Null(Find("StretcherCow"));
            Run("wait 1.8");
            Assert.Contains("[sound] 10-0", Log);
            Assert.Null(Find("Phone 2"));
            Run("wait 2.1");
            Assert.Contains("[sound] 10-9", Log);
            Assert.NotNull(Find("Phone 2"));
            // Call hides the phone and starts the ambulance with a looping 10-1. Sound 10-2 comes
            // at 2 seconds, and at 4 seconds clip @3 replaces the cow with the stretcher cow.
            Run("click Call");
            Assert.Null(Find("Phone 2"));
            Assert.True(Plays("Ambulance", "AR_10_che@1"));
            Assert.Contains("[sound] 10-1 (loop)", Log);
            Run("wait 2");
            Assert.Contains("[sound] 10-2", Log);
            Run("wait 2");
            Assert.True(Plays("Ambulance", "AR_10_che@3"));
            Assert.Null(Find("Cow"));
            Assert.NotNull(Find("StretcherCow"));
            Run("wait 2");
            Assert.True(Plays("Ambulance", "AR_10_che@4"));
            Assert.Contains("[sound] 10-4", Log);
            // Once clip @4 and sound 10-4 play, the Music source has stopped.
            Assert.False(Get<AudioSource>("Music").isPlaying);
            Assert.Equal(1, Count("[anim] Cow plays"));
            // After 5.1 more seconds the cow clip has been logged a second time and the stretcher
            // cow is gone, so the story starts over.
            Run("wait 5.1");
            Assert.Equal(2, Count("[anim] Cow plays"));
            Assert.Null(Find("StretcherCow"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Theory]
        [InlineData("Home", true)]
        [InlineData("Exit", false)]
        public void Home_and_Exit_return_to_Mainscenes_via_loading_page(string button, bool soundOn)
        {
            Scan(3);
            // Both buttons show page 2 with the loading slider at 0.6 within 0.07 seconds, and
            // Mainscenes has loaded after a further 0.1 seconds. Only Home leaves the music
            // playing.
            Run("click " + button, "wait 0.07");
            Assert.NotNull(Find("Page 2"));
            Assert.Null(Find("Page 1"));
            Assert.Equal(soundOn, Get<AudioSource>("Music").isPlaying);
            Assert.Equal(0.6f, Get<Slider>("LoadingSlider").value, 3);
            Assert.DoesNotContain("[error]", Log);
            Run("wait 0.1");
            Assert.Contains("[scene] Mainscenes", Log);
        }

        [Fact]
        public void Screenshot_Mute_Demo_and_hint_buttons()
        {
            Load("ARscenes");
            // The shutter sound plays, and Shade covers the screen with Home hidden for one
            // second. Exactly one png file is written somewhere under the test's data folder.
            Run("click Screenshot");
            Assert.Contains("[sound] cshutter", Log);
            Assert.NotNull(Find("Shade"));
            Assert.Null(Find("Home"));
            Assert.Single(Directory.GetFiles(data, "*.png", SearchOption.AllDirectories));
            Run("wait 1");
            Assert.Null(Find("Shade"));
            Assert.NotNull(Find("Home"));

            // The first sprite is kept so the test can show that unmuting restores that same
            // object. Muting zeroes both sources, and unmuting sets effects to 1 and music to
            // 0.65.
            Sprite sprite = Get<Image>("Mute").sprite;
            Run("click Mute");
            Assert.Equal(0f, Get<AudioSource>("Effects").volume);
            Assert.Equal(0f, Get<AudioSource>("Music").volume);
            Assert.Equal("Muted", Get<Image>("Mute").sprite.name);
            Run("click Mute");
            Assert.Equal(1f, Get<AudioSource>("Effects").volume);
            Assert.Equal(0.65f, Get<AudioSource>("Music").volume);
            Assert.Same(sprite, Get<Image>("Mute").sprite);

            Run("click Demo");
            Assert.Contains("[url] http://www.demo-site.example/demo/demo.html", Log);
            Run("click CloseHint");
            Assert.Null(Find("Hint"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Rescan_reloads_the_scene_unscanned()
        {
            Scan(5);
            // Rescan shows the loading page and reloads ARscenes, so the scene line appears twice
            // in the log. State is back to scene id 0, no success, page 0 and the scanning plane,
            // with no card model.
            Run("click Rescan");
            Assert.NotNull(Find("Page 2"));
            Run("wait 0.2");
            Assert.Equal(2, Count("[scene] ARscenes"));
            Assert.False(TrafficLoadObjManager._Instance.isScanSucceed);
            Assert.Equal(0, PlaneArea._InstenceArea.SceneID);
            Assert.NotNull(Find("Page 0"));
            Assert.NotNull(Find("Plane"));
            Assert.Null(Find("AR_JT_5"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Hint_hidden_at_wake_when_key_stored()
        {
            // A value stored under this key before loading hides the hint at wake, while Home
            // still shows.
            PlayerPrefs.SetString("_wosaiKey", "x");
            Load("ARscenes");
            Assert.Null(Find("Hint"));
            Assert.NotNull(Find("Home"));
        }

        [Fact]
        public void Camera_kept_in_continuous_autofocus()
        {
            // Focus is forced to normal both before loading and after it. Each time the scene
            // restores continuous autofocus, the second time within 0.1 seconds, and logs the
            // camera focus line.
            CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
            Load("ARscenes");
            Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
            CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
            Run("wait 0.1");
            Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
            Assert.Contains("[camera] focus FOCUS_MODE_CONTINUOUSAUTO", Log);
        }

        [Fact]
        public void Sends_show_hide_create_and_destroy()
        {
            Load("ARscenes");
            Assert.Null(Find("VisibleFri"));
            Assert.Null(Find("VisibleSec"));
            // Each send names an object, a method and an argument. ObjVisible and ObjVisibleSec
            // switch two separate objects, so hiding one leaves the other shown.
            Run("send GameObjVisibleFri ObjVisible true", "send GameObjVisibleFri ObjVisibleSec true");
            Assert.NotNull(Find("VisibleFri"));
            Assert.NotNull(Find("VisibleSec"));
            Run("send GameObjVisibleFri ObjVisible false");
            Assert.Null(Find("VisibleFri"));
            Assert.NotNull(Find("VisibleSec"));

            // A full load-then-unload round runs before the checked round, so loading again after
            // an unload must still create the clones. The checked three loads yield four clones,
            // Planes(Clone) among them, and the three unloads remove all four.
            Run("send ModelsClassManager LoadModel 1", "send ModelsClassManager LoadImageTarget 1", "send ModelsClassManager LoadModel 0", "send ModelsClassManager LoadImageTarget 0");
            Run("send ModelsClassManager LoadModel 1", "send ModelsClassManager LoadImageTarget 1", "send ModelsClassManager LoadCamera 1");
            Assert.NotNull(Find("Conceal Models 3(Clone)"));
            Assert.NotNull(Find("ImageTarget 3(Clone)"));
            Assert.NotNull(Find("ARCamera(Clone)"));
            Assert.NotNull(Find("Planes(Clone)"));
            Run("send ModelsClassManager LoadModel 0", "send ModelsClassManager LoadImageTarget 0", "send ModelsClassManager LoadCamera 0");
            Assert.Null(Find("Conceal Models 3(Clone)"));
            Assert.Null(Find("ImageTarget 3(Clone)"));
            Assert.Null(Find("ARCamera(Clone)"));
            Assert.Null(Find("Planes(Clone)"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Rules_first_card_holds_the_scene_and_others_are_ignored()
        {
            Load("ARscenes");
            // Card 5, found while card 3's scan is still running, does not replace scene 3 and
            // gets no model.
            Run("found Card 3", "found Card 5", "wait 2.1");
            Assert.Equal(3, PlaneArea._InstenceArea.SceneID);
            Assert.NotNull(Find("AR_JT_3"));
            Assert.Null(Find("AR_JT_5"));
            // Losing the ignored card 5 leaves its content under its own target and opens no leave
            // camera.
            Run("lost Card 5");
            Assert.Null(Find("LeaveCardCamera"));
            Assert.Same(Find("Target Content 5").transform, Find("ImageTarget 5").transform.parent);
            // Losing card 3 moves its content under LeaveCardParent, and finding card 5 afterwards
            // neither brings it back nor closes the leave camera.
            Run("lost Card 3", "found Card 5");
            Assert.NotNull(Find("LeaveCardCamera"));
            Assert.Same(Find("LeaveCardParent").transform, Find("ImageTarget 3").transform.parent);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Rules_card_lost_before_success_moves_nothing()
        {
            Load("ARscenes");
            // The card is lost before the 2.1-second reveal, so its content stays under its target
            // and no leave camera appears.
            Run("found Card 1", "lost Card 1");
            Assert.Same(Find("Target Content 1").transform, Find("ImageTarget 1").transform.parent);
            Assert.Null(Find("LeaveCardCamera"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Rules_plane_outside_the_frame_shows_prompt1_and_reveals_nothing()
        {
            Load("ARscenes");
            // With the plane moved 100 along x, a full 2.1-second wait still shows prompt 1 and
            // page 0 and reports no success.
            Run("found Card 1", "move Plane 100 0 0", "wait 2.1");
            Assert.NotNull(Find("Prompt 1"));
            Assert.Null(Find("Prompt 2"));
            Assert.NotNull(Find("Page 0"));
            Assert.NotNull(Find("Plane"));
            Assert.Null(Find("AR_JT_1"));
            Assert.False(TrafficLoadObjManager._Instance.isScanSucceed);

            // Once the plane is back at the origin, another 2.1 seconds completes the reveal.
            Run("move Plane 0 0 0", "wait 2.1");
            Assert.NotNull(Find("AR_JT_1"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Theory]
        [InlineData(4, -10f, 0f)]
        [InlineData(5, -20f, 0f)]
        [InlineData(7, -15f, 0f)]
        [InlineData(10, 0f, 180f)]
        public void Rules_leave_pose_differs_per_card(int n, float y, float turn)
        {
            // On loss, each listed card's content takes its own local y offset and yaw under
            // LeaveCardParent, with card 10 turned 180 degrees. Finding the card resets both to
            // zero.
            Scan(n);
            Transform content = Find("ImageTarget " + n).transform;
            Run("lost Card " + n);
            Assert.Same(Find("LeaveCardParent").transform, content.parent);
            Assert.Equal(new Vector3(0, y, 0), content.localPosition);
            Near(turn, content.localRotation.eulerAngles.y, 0.01f);
            Run("found Card " + n);
            Assert.Equal(Vector3.zero, content.localPosition);
            Near(0, content.localRotation.eulerAngles.y, 0.01f);
            Assert.DoesNotContain("[error]", Log);
        }
    }
}
