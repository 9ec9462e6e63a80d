/*
 * Mainscenes: music and click sounds, story, movie, live picture, start AR behind the activation
 * check (loading progress, routing by platform, stored key and config switch), sharing, the back
 * key, the config switch (iPhone / editor), the update reminder (Android) and the scroll flow.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Nearly every test starts the server replacement before loading Mainscenes. Without it,
    /// UNITY_SERVER points at the unreachable loopback port 1 that the harness sets.
    /// </summary>
    public class MainscenesTests : PlayerTest
    {
        private const string Title = "AR七彩熊猫，让孩子的作品“活”起来！涂色绘画，“跃”然纸上！";

        /// <summary>
        /// Builds a one-entry releases list whose versionNo is spliced in without quotes, so
        /// callers pass digits and get a JSON number. The rest of the entry stays fixed.
        /// </summary>
        private static string Releases(string versionNo)
        {
            return "[{\"versionNo\":" + versionNo + ",\"version\":\"1.0.9\",\"size\":\"9MB\",\"content\":\"notes\",\"versionUrl\":\"https://ar.example/app.apk\"}]";
        }

        /// <summary>
        /// Splitting on the part and subtracting one counts the non-overlapping occurrences: text
        /// without the part yields one piece, which gives 0.
        /// </summary>
        private static int Count(string text, string part)
        {
            return text.Split(part).Length - 1;
        }

        /// <summary>Mainscenes with the server replacement's own data.</summary>
        private void Open(string platform = null)
        {
            // StartServer with no arguments serves the replacement's own data files, and it runs
            // before the load so that the scene's start-up requests can reach it.
            StartServer();
            Load("Mainscenes", platform);
        }

        [Fact]
        public void Music_loops_at_start_and_every_button_clicks()
        {
            Open();
            Assert.Contains("[sound] 0-0 (loop)", Log);
            Run("click Story", "click Video", "click LivePicture", "click ClosePicture", "click WeChat");
            // Each of the five buttons must log 0-1 followed by a newline, and there are exactly
            // five of these lines.
            Assert.Equal(5, Count(Log, "[sound] 0-1\n"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Story_opens_story_page()
        {
            Open();
            Run("click Story");
            Assert.Contains("[url] http://story.example/s/story", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Video_plays_wildlife_movie()
        {
            Open();
            Run("click Video");
            Assert.Contains("[movie] Wildlife.mp4", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void LivePicture_shows_and_ClosePicture_hides_big_picture()
        {
            Open();
            Assert.Null(Find("BigPicture"));
            Run("click LivePicture");
            Assert.NotNull(Find("BigPicture"));
            Run("click ClosePicture");
            Assert.Null(Find("BigPicture"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void StartAR_shows_loading_progress_and_loads_scene()
        {
            Open();
            Assert.Null(Find("Loading"));
            // The loading slider reads 0.3 at 0.04 seconds and 0.6 at 0.08 seconds, and the
            // SecScenes load is logged by 0.28 seconds.
            Run("click StartAR", "wait 0.04");
            Assert.NotNull(Find("Loading"));
            Assert.Equal(0.3f, Get<Slider>("LoadingSlider").value, 3);
            Run("wait 0.04");
            Assert.Equal(0.6f, Get<Slider>("LoadingSlider").value, 3);
            Run("wait 0.2");
            Assert.Contains("[scene] SecScenes", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Share_sends_content_to_each_platform()
        {
            Open();
            string image = data + "/icons.png";
            // 0x89 is the first byte of the PNG signature, so the shared image is a PNG file
            // written into the data folder.
            Assert.Equal(0x89, File.ReadAllBytes(image)[0]);
            Run("click WeChat", "click Moments", "click QQ", "click QZone", "click Weibo");
            string[] platforms = { "WeChat", "WeChatMoments", "QQ", "QZone", "SinaWeibo" };
            // The first two platforms share as Image and the rest as Auto. Each expected line
            // includes its trailing newline, so a longer line cannot match it.
            for (int i = 0; i < 5; i++)
            {
                Assert.Contains("[share] " + platforms[i] + ": title=" + Title + ", text=想知道隐藏在背后的故事吗？, image=" + image
                    + ", url=http://share.example/s/share, type=" + (i < 2 ? "Image" : "Auto") + "\n", Log);
            }
            Assert.Equal(5, Count(Log, "share successfully - share result :"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Escape_quits()
        {
            Open();
            Assert.DoesNotContain("[quit]", Log);
            Run("key Escape");
            Assert.Contains("[quit]", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Config_switch_true_is_stored_and_shows_share()
        {
            // On the iPhone platform the served config stores the switch as "true". The value
            // survives a second load, and Share still shows.
            Open("IPhonePlayer");
            Run("wait 0.2");
            Assert.Equal("true", PlayerPrefs.GetString("_talberoUI"));
            Assert.NotNull(Find("Share"));
            Load("Mainscenes", "IPhonePlayer");
            Assert.NotNull(Find("Share"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void Update_reminder_shows_newer_release_and_opens_its_url()
        {
            // The served releases offer 1.0.1, and the dialog texts come from that entry. No url
            // is opened until Update is clicked, and Later closes the dialog.
            Open();
            Run("wait 0.2");
            Assert.Equal("发现新的稳定版本1.0.1，是否更新？", Get<Text>("Version").text);
            Assert.Equal("大小：52.3MB", Get<Text>("Size").text);
            Assert.Equal("修复了若干问题，提升了识别速度。", Get<Text>("Notes").text);
            Assert.DoesNotContain("[url]", Log);
            Run("click Update", "wait 0.2");
            Assert.Contains("[url] https://ar.example/download/app-1.0.1.apk", Log);
            Run("click Later");
            Assert.Null(Find("UpdateDialog"));
            Assert.DoesNotContain("[error]", Log);
        }

        [Fact]
        public void ScrollFlow_logs_its_line_when_a_drag_settles()
        {
            Open();
            // The drag logs nothing until it settles. After one second item 2 sits at x 0 and the
            // line has been logged once.
            Run("swipe ScrollFlow -500");
            Assert.DoesNotContain("你要做的事情", Log);
            Run("wait 1");
            Assert.Equal(0f, Find("Item 2").transform.localPosition.x);
            Assert.Equal(1, Count(Log, "你要做的事情\n"));
            Assert.DoesNotContain("[error]", Log);
        }

        /// <summary>StartAR without a matching key (Android with no key is tested above).</summary>
        [Theory]
        [InlineData("Android", "WRONG", null, "SecScenes")]
        [InlineData("IPhonePlayer", null, null, "TryOnScenes")]
        [InlineData("WindowsEditor", null, "true", "SecScenes")]
        [InlineData("IPhonePlayer", "WRONG", null, "SecScenes")]
        public void StartAR_routes_by_platform_stored_key_and_switch(string platform, string key, string ui, string scene)
        {
            // The key and code are stored before the load, so the scene sees them when it starts.
            if (key != null)
            {
                PlayerPrefs.SetString("_talberoKey", key);
                PlayerPrefs.SetString("_talberoCode", "X");
            }
            if (ui != null)
            {
                PlayerPrefs.SetString("_talberoUI", ui);
            }
            StartServer("[]", "[]");
            Load("Mainscenes", platform);
            // Clear drops the lines from the load, so only scene loads caused by StartAR are
            // counted, and there must be exactly one.
            Clear();
            Run("click StartAR", "wait 0.2");
            Assert.Equal(1, Count(Log, "[scene] "));
            Assert.Contains("[scene] " + scene, Log);
            Assert.DoesNotContain("[error]", Log);
        }

        /// <summary>Releases: a versionNo, "[]" (result 1) or null (server unreachable).</summary>
        [Theory]
        [InlineData("Android", "100")]
        [InlineData("Android", "[]")]
        [InlineData("Android", null)]
        [InlineData("IPhonePlayer", "101")]
        public void Update_reminder_stays_hidden_without_a_newer_release(string platform, string releases)
        {
            // A null value means no server is started, so requests fail and log an error. Only
            // Android asks for lastVersion.
            if (releases != null)
            {
                StartServer(releases.StartsWith("[") ? releases : Releases(releases), "[]");
            }
            Load("Mainscenes", platform);
            Run("wait 0.2");
            Assert.Null(Find("UpdateDialog"));
            Assert.Equal(platform == "Android", Log.Contains("lastVersion"));
            Assert.Equal(releases == null, Log.Contains("[error]"));
        }

        [Fact]
        public void Update_button_opens_nothing_when_no_newer_release_is_offered()
        {
            StartServer(Releases("101"));
            Load("Mainscenes");
            Run("wait 0.2");
            // The server offers 101 at load. Its file is then rewritten to 100, so the fetch made
            // by Update finds no newer release and opens no url.
            File.WriteAllText(Path.Combine(data, "server", "releases.json"), Releases("100"));
            Clear();
            Run("click Update", "wait 0.2");
            Assert.Matches(@"\[www\] GET http://127\.0\.0\.1:\d+/service/lastVersion", Log);
            Assert.DoesNotContain("[url]", Log);
            Assert.DoesNotContain("[error]", Log);
        }

        /// <summary>Config: a "false" value, "{}" (result 1) or null (server unreachable).</summary>
        [Theory]
        [InlineData("[{\"key\":\"versoinCheck:1.5\",\"value\":\"false\"}]", "false")]
        [InlineData("{}", null)]
        [InlineData(null, null)]
        public void Config_switch_stores_false_and_nothing_on_failure(string config, string stored)
        {
            // A "false" value is stored. With "{}" or with no server nothing is stored, an error
            // is logged only when the server is unreachable, and after a reload Share stays hidden
            // in every case.
            if (config != null)
            {
                StartServer("[]", config);
            }
            Load("Mainscenes", "IPhonePlayer");
            Run("wait 0.2");
            Assert.Equal(stored != null, PlayerPrefs.HasKey("_talberoUI"));
            Assert.Equal(stored ?? "", PlayerPrefs.GetString("_talberoUI"));
            Assert.Equal(config == null, Log.Contains("[error]"));
            Load("Mainscenes", "IPhonePlayer");
            Assert.Null(Find("Share"));
        }
    }
}
