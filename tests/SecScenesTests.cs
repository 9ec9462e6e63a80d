/*
 * SecScenes (UIClassSecondLevel, LoadScenesManager, LoadingIntenface, SoundManages): activation
 * through the scanner and the refusing server, page buttons, screenshot and mute, and the rules:
 * a refusal or an unreachable server saves no key, a code needs an open scanner.
 */
using System.IO;
using System.Text.RegularExpressions;
using Assets.Scripts.Genuine_Validation;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SecScenesTests : PlayerTest
    {
        /// <summary>
        /// NoKey checks that neither PlayerPrefs entry exists. The activation tests call it after a
        /// refusal, a failed request or an AR entry to show that nothing was persisted.
        /// </summary>
        static void NoKey()
        {
            Assert.False(PlayerPrefs.HasKey("_talberoKey"));
            Assert.False(PlayerPrefs.HasKey("_talberoCode"));
        }

        [Fact]
        public void Activation_posts_code_and_refusal_shows_page_5()
        {
            // The server is started before the scene loads so that the scanned code gets an
            // answer. Without it, as in the next test, the request fails and an error is logged
            // instead.
            StartServer();
            Load("SecScenes");
            Run("click Scan");
            Assert.Contains("[scanner]", Log);
            Assert.NotNull(Find("ScanCamera"));
            // The half-second wait lets the POST complete before the log and the pages are
            // inspected.
            Run("scan CODE42", "wait 0.5");
            Assert.Contains("[www] POST", Log);
            // The expected body is built from the same SystemInfo.deviceUniqueIdentifier the
            // player reads, so it matches on any machine.
            Assert.Contains("/arService/service/qrCode/user code=CODE42 devicesCode=" + SystemInfo.deviceUniqueIdentifier, Log);
            Assert.NotNull(Find("Page 5"));
            Assert.Null(Find("Page 0"));
            NoKey();
            // A refusal is a normal outcome here, so it must not log an error.
            Assert.DoesNotContain("[error]", Log);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Unreachable_server_or_closed_scanner_changes_nothing(bool scannerOpen)
        {
            Load("SecScenes");
            // When the scanner stays closed, "wait 0" keeps the same command sequence without
            // opening it. No server runs in either case, so only an open scanner posts and then
            // logs an error.
            Run(scannerOpen ? "click Scan" : "wait 0", "scan CODE42", "wait 0.5");
            // Comparing against the flag checks both directions: the POST and the error appear
            // only when the scanner is open.
            Assert.Equal(scannerOpen, Log.Contains("[www] POST"));
            Assert.Equal(scannerOpen, Log.Contains("[error]"));
            // In both cases the page stays at 0 and no key is saved.
            Assert.NotNull(Find("Page 0"));
            Assert.Null(Find("Page 5"));
            NoKey();
        }

        [Theory]
        [InlineData("Back")]
        [InlineData("Return")]
        [InlineData("Retry")]
        [InlineData("Restart")]
        public void Buttons_go_back_to_page_0(string button)
        {
            StartServer();
            Load("SecScenes");
            // The test first reaches page 5 the same way the refusal test does. Clear then empties
            // the log so the sound check sees only what the button click logs.
            Run("click Scan", "scan CODE42", "wait 0.5");
            Assert.NotNull(Find("Page 5"));
            Clear();
            Run("click " + button);
            Assert.NotNull(Find("Page 0"));
            Assert.Null(Find("Page 5"));
            // Only Restart logs the looped 0-0 sound, yet music is playing afterwards for all four
            // buttons.
            Assert.Equal(button == "Restart", Log.Contains("[sound] 0-0 (loop)"));
            Assert.True(Get<AudioSource>("Music").isPlaying);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void CloseHint_hides_hint_and_Boss_sets_isBoos()
        {
            Load("SecScenes");
            Run("click CloseHint");
            // Assert.Single shows that one click logs the 0-1 sound exactly once.
            Assert.Single(Regex.Matches(Log, @"\[sound\] 0-1"));
            Assert.Null(Find("Hint"));
            // isBoos starts false after load and only becomes true through the Boss button.
            Assert.False(UIClassSecondLevel._InstanceSecondLevel.isBoos);
            Run("click Boss");
            Assert.True(UIClassSecondLevel._InstanceSecondLevel.isBoos);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Transition_stops_sound_and_fills_slider_in_a_second()
        {
            Load("SecScenes");
            Run("click Transition", "wait 0.5");
            Assert.NotNull(Find("Page 6"));
            Assert.Null(Find("Page 0"));
            Assert.False(Get<AudioSource>("Music").isPlaying);
            // At 0.5 s the slider sits between 0.4 and 0.7. After 0.6 s more, about 1.1 s in all,
            // it is exactly 1, so the fill takes about a second and stops at 1.
            Assert.InRange(Get<Slider>("TransitionSlider").value, 0.4f, 0.7f);
            Run("wait 0.6");
            Assert.Equal(1f, Get<Slider>("TransitionSlider").value);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Home_loads_Mainscenes_via_page_6_with_progress()
        {
            Load("SecScenes");
            // The two "wait 0" steps let frames pass so that the loading slider has reached 0.6.
            // It is compared to three decimal places.
            Run("click Home", "wait 0", "wait 0");
            Assert.NotNull(Find("Page 6"));
            Assert.Equal(0.6f, Get<Slider>("LoadingSlider").value, 3);
            Run("wait 0.2");
            Assert.Contains("[scene] Mainscenes", Log);
            // Errors are checked only in the log before the scene switch, because everything after
            // it belongs to Mainscenes.
            Assert.DoesNotContain("[error]", Log.Substring(0, Log.IndexOf("[scene] Mainscenes")));
        }

        [Theory]
        [InlineData("StartAR")]
        [InlineData("EnterAR")]
        public void Page_4_buttons_load_ARscenes(string button)
        {
            Load("SecScenes");
            // The AR buttons cannot be found right after load. Calling ChangeInterface(4) directly
            // shows page 4 so they become clickable.
            Assert.Null(Find(button));
            UIClassSecondLevel._InstanceSecondLevel.ChangeInterface(4);
            Run("click " + button, "wait 0.2");
            Assert.Contains("[scene] ARscenes", Log);
            Assert.DoesNotContain("[error]", Log);
            NoKey();
        }

        [Fact]
        public void Screenshot_hides_buttons_for_a_second_and_saves_png()
        {
            Load("SecScenes");
            Run("click Screenshot");
            // The click logs the shutter sound exactly once and shows the shade. Home, Screenshot
            // and CloseHint are hidden straight away.
            Assert.Single(Regex.Matches(Log, @"\[sound\] cshutter"));
            Assert.NotNull(Find("Shade"));
            Assert.Null(Find("Home"));
            Assert.Null(Find("Screenshot"));
            Assert.Null(Find("CloseHint"));
            // At 0.9 s Mute is still hidden. By 1.1 s Home and Screenshot are back and the shade
            // is gone, so the restore falls between those times.
            Run("wait 0.9");
            Assert.Null(Find("Mute"));
            Run("wait 0.2");
            Assert.NotNull(Find("Home"));
            Assert.NotNull(Find("Screenshot"));
            Assert.Null(Find("Shade"));
            // The PNG path is read from the screenshot log line. It must lie under the test's data
            // folder. Its first byte, 0x89, is the first byte of the PNG signature.
            string path = Regex.Match(Log, @"\[screenshot\] (.+\.png)").Groups[1].Value;
            Assert.StartsWith(data, path);
            Assert.Equal(0x89, File.ReadAllBytes(path)[0]);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Mute_toggles_sprite_and_volumes()
        {
            Load("SecScenes");
            Run("click Mute");
            // The sprite name switches between Muted and Mute. Unmuting restores Effects to 1 but
            // Music to 0.65, not 1.
            Assert.Equal("Muted", Get<Button>("Mute").image.sprite.name);
            Assert.Equal(0f, Get<AudioSource>("Effects").volume);
            Assert.Equal(0f, Get<AudioSource>("Music").volume);
            Run("click Mute");
            Assert.Equal("Mute", Get<Button>("Mute").image.sprite.name);
            Assert.Equal(1f, Get<AudioSource>("Effects").volume);
            Assert.Equal(0.65f, Get<AudioSource>("Music").volume);
            Assert.DoesNotContain("[error]", Log);
        }
    }
}
