/*
 * TryOnScenes: the trial scan of card 3 and its rules, the submarine tap, many times over, placed
 * models with their poses and their removal, screenshot, mute and exit, the spinning model and the
 * orbit camera.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class TryOnScenesTests : PlayerTest
    {
        /// <summary>
        /// Reveal reports Card 3 as found and then waits 2.1 s. That is the time by which the
        /// trial-scan test sees page 1 and the submarine.
        /// </summary>
        void Reveal()
        {
            Load("TryOnScenes");
            Run("found Card 3", "wait 2.1");
        }

        /// <summary>
        /// Turned gives the yaw change in the range 0 to 360 even across the wrap. For example,
        /// from 355 to 5 it computes (5 - 355 + 360) % 360 = 10.
        /// </summary>
        static float Turned(float before, Transform t)
        {
            return (t.eulerAngles.y - before + 360f) % 360f;
        }

        [Fact]
        public void Trial_scan_of_card_3_reveals_submarine()
        {
            Load("TryOnScenes");
            // ContentSlider is still absent at 0.4 s and present at 0.6 s. The submarine appears
            // only by 2.1 s, after the plane is gone.
            Run("found Card 3", "wait 0.4");
            Assert.Null(Find("ContentSlider"));
            Run("wait 0.2");
            Assert.NotNull(Find("ContentSlider"));
            Assert.Null(Find("AR_JT_3"));
            Run("wait 1.5");
            Assert.NotNull(Find("Page 1"));
            Assert.Null(Find("Page 0"));
            Assert.NotNull(Find("AR_JT_3"));
            Assert.Null(Find("Plane"));
            // Capture 3 ends up disabled, and its target texture is the very object used as the
            // submarine's main texture.
            Camera capture = Get<Camera>("Capture 3");
            Assert.False(capture.enabled);
            Assert.Same(capture.targetTexture, Get<Renderer>("AR_JT_3").material.GetTexture("_MainTex"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Plane_leaving_early_or_no_card_reveals_nothing(bool cardFound)
        {
            Load("TryOnScenes");
            // With a card, the plane is moved 100 units away after 1 s and still exists
            // afterwards. Without one, "wait 0" keeps the same sequence. Either way nothing is
            // revealed by 2.2 s.
            Run(cardFound ? "found Card 3" : "wait 0", "wait 1", cardFound ? "move Plane 100 0 0" : "wait 0", "wait 1.2");
            Assert.Equal(cardFound, Find("Plane") != null);
            Assert.NotNull(Find("Page 0"));
            Assert.Null(Find("Page 1"));
            Assert.Null(Find("AR_JT_3"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Submarine_tap_plays_and_returns_every_time()
        {
            Reveal();
            Animation anim = Get<Animation>("AR_JT_3");
            Clear();
            // A second tap 0.5 s into the first playback logs no new 3-2 sound.
            Run("tap AR_JT_3", "wait 0.5", "tap AR_JT_3");
            Assert.Single(Regex.Matches(Log, @"\[sound\] 3-2"));
            Run("wait 2.2");
            // The tap is repeated 64 times. Each time, clip @2 plays with the lamp shown, and 2.2
            // s later clip @1 is back and the lamp is gone. The "tap i" message names the failing
            // round.
            for (int i = 0; i < 64; i++)
            {
                Run("tap AR_JT_3");
                Assert.True(anim.IsPlaying("AR_JT_3_qianting@2"));
                Assert.NotNull(Find("Lamp"));
                Run("wait 2.2");
                Assert.True(anim.IsPlaying("AR_JT_3_qianting@1"), "tap " + i);
                Assert.Null(Find("Lamp"));
            }
            // 65 is the single sound from the earlier pair of taps plus one for each of the 64
            // loop taps.
            Assert.Equal(65, Regex.Matches(Log, @"\[sound\] 3-2").Count);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Model_buttons_place_models_with_their_poses()
        {
            Load("TryOnScenes");
            // Each of models 1 to 10 is cloned under CardParent. Models 5, 7, 8 and 9 sit at y
            // -10, the rest at 0. Model 10 faces yaw 90, the others 270. X and z are checked
            // through their sum.
            for (int n = 1; n <= 10; n++)
            {
                Run("click Model " + n);
                Transform t = Find("Putaway_JT_" + n + "(Clone)").transform;
                Assert.Same(Find("CardParent").transform, t.parent);
                Assert.Equal(n == 5 || n >= 7 && n <= 9 ? -10f : 0f, t.localPosition.y, 3);
                Assert.Equal(0f, t.localPosition.x + t.localPosition.z, 3);
                Assert.Equal(n == 10 ? 90f : 270f, t.localRotation.eulerAngles.y, 1);
            }
            // Placing any model switches the UI to page 1.
            Assert.NotNull(Find("Page 1"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Theory]
        [InlineData("Back")]
        [InlineData("ScanAgain")]
        public void Back_and_ScanAgain_remove_models(string button)
        {
            Load("TryOnScenes");
            Run("click Model 1", "click Model 4");
            // Music plays while models are placed. Back or ScanAgain stops it, returns to page 0
            // and destroys both clones.
            Assert.True(Get<AudioSource>("Music").isPlaying);
            Run("click " + button);
            Assert.NotNull(Find("Page 0"));
            Assert.Null(Find("Page 1"));
            Assert.False(Get<AudioSource>("Music").isPlaying);
            Assert.Null(Find("Putaway_JT_1(Clone)"));
            Assert.Null(Find("Putaway_JT_4(Clone)"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Screenshot_and_mute()
        {
            Load("TryOnScenes");
            Run("click Screenshot");
            Assert.Contains("[sound] cshutter", Log);
            Assert.NotNull(Find("Shade"));
            // Exit is hidden while the shade shows and returns by 1.1 s, once the screenshot file
            // exists.
            Assert.Null(Find("Exit"));
            Run("wait 1.1");
            Assert.NotNull(Find("Exit"));
            Assert.Null(Find("Shade"));
            string path = Regex.Match(Log, @"\[screenshot\] (.+\.png)").Groups[1].Value;
            Assert.StartsWith(data, path);
            Assert.True(File.Exists(path));
            Run("click Mute");
            Assert.Equal("Muted", Get<Button>("Mute").image.sprite.name);
            // AudioSource volume cannot go below 0, so a zero sum means both sources are silent.
            Assert.Equal(0f, Get<AudioSource>("Effects").volume + Get<AudioSource>("Music").volume);
            Run("click Mute");
            Assert.Equal("Mute", Get<Button>("Mute").image.sprite.name);
            Assert.Equal(1f, Get<AudioSource>("Effects").volume);
            Assert.Equal(0.65f, Get<AudioSource>("Music").volume);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Exit_loads_Mainscenes_via_page_2_with_progress()
        {
            Reveal();
            // Exit is tested from the revealed state. Two frames later page 2 shows, music has
            // stopped and the loading slider stands at 0.6.
            Run("click Exit", "wait 0", "wait 0");
            Assert.NotNull(Find("Page 2"));
            Assert.False(Get<AudioSource>("Music").isPlaying);
            Assert.Equal(0.6f, Get<Slider>("LoadingSlider").value, 3);
            Run("wait 0.2");
            Assert.Contains("[scene] Mainscenes", Log);
            Assert.DoesNotContain("[error]", Log.Substring(0, Log.IndexOf("[scene] Mainscenes")));
        }

        [Fact]
        public void Spinning_model_switches_speed_and_hides_arrow()
        {
            Load("TryOnScenes");
            Run("click Model 4");
            Transform train = Find("Train").transform;
            float y = train.eulerAngles.y;
            Run("wait 1");
            // Precision 0 compares whole degrees, so the model spins 10 degrees in its first
            // second.
            Assert.Equal(10f, Turned(y, train), 0);
            Clear();
            // Tapping the model hides the arrow and speeds up the spin.
            Run("tap Putaway_JT_4(Clone)");
            Assert.Null(Find("Arrow"));
            y = train.eulerAngles.y;
            Run("wait 1", "tap Putaway_JT_4(Clone)");
            Assert.Equal(31f, Turned(y, train), 0); // 31 frames at 30 degrees a second
            // After Clear, the tap that ends the fast spin logs exactly one 4-1 sound. The arrow
            // stays hidden at 0.2 s and is back by 0.6 s.
            Assert.Single(Regex.Matches(Log, @"\[sound\] 4-1"));
            Run("wait 0.2");
            Assert.Null(Find("Arrow"));
            Run("wait 0.4");
            Assert.NotNull(Find("Arrow"));
            // A third tap logs a second 4-1 sound, and the model then turns 22 degrees in the
            // following second.
            Run("tap Putaway_JT_4(Clone)");
            Assert.Equal(2, Regex.Matches(Log, @"\[sound\] 4-1").Count);
            y = train.eulerAngles.y;
            Run("wait 1");
            Assert.Equal(22f, Turned(y, train), 0);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Drag_turns_within_pitch_limits_and_pinch_zooms()
        {
            Load("TryOnScenes");
            Transform cam = Find("CardCamera").transform;
            // A drag of 3 and -100 leaves the pitch at 80, the upper limit, with yaw 15 and
            // distance 8. The reverse drag gives 340, that is -20, the lower limit.
            Run("drag 3 -100");
            Assert.Equal(80f, cam.eulerAngles.x, 1);
            Assert.Equal(15f, cam.eulerAngles.y, 1);
            Assert.Equal(8f, cam.position.magnitude, 2);
            Run("drag 0 100");
            Assert.Equal(340f, cam.eulerAngles.x, 1);
            // Ten pinches in bottom out at distance 2, and ten pinches out top out at 20.
            for (int i = 0; i < 10; i++)
            {
                Run("pinch 10");
            }
            Assert.Equal(2f, cam.position.magnitude, 2);
            for (int i = 0; i < 10; i++)
            {
                Run("pinch -10");
            }
            Assert.Equal(20f, cam.position.magnitude, 2);
            // InitializeCamera restores pitch 10, yaw 0 and distance 8.
            Run("send CardCamera InitializeCamera");
            Assert.Equal(10f, cam.eulerAngles.x, 1);
            Assert.Equal(0f, cam.eulerAngles.y, 1);
            Assert.Equal(8f, cam.position.magnitude, 2);
            Assert.DoesNotContain("[error]", Log);
        }

        [Theory]
        [InlineData("Android", 8f, 8f)]
        [InlineData("WindowsEditor", 2f, 20f)]
        public void Wheel_zooms_within_limits_only_on_desktop(string platform, float near, float far)
        {
            // On Android the wheel leaves the distance at 8. In WindowsEditor, scroll 1 reaches
            // the near limit of 2 and scroll -5 the far limit of 20.
            Load("TryOnScenes", platform);
            Transform cam = Find("CardCamera").transform;
            Run("scroll 1");
            Assert.Equal(near, cam.position.magnitude, 2);
            Run("scroll -5");
            Assert.Equal(far, cam.position.magnitude, 2);
            Assert.DoesNotContain("[error]", Log);
        }
    }
}
