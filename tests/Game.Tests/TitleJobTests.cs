/*
 * Plays the title screen through GameHost, which runs a script of commands such as "wait", "click"
 * and "show" and returns the printed log, then checks that log, the displayed elements and the
 * saved player preferences. Tests that pass one data directory to several Play calls rely on
 * settings and counters written in one run being read back by the next, which stands for a restart
 * of the game. Save.Shows splits a run's log into one chunk per "show", indexed in script order.
 * The clip test instead drives the sound manager and the engine clock directly after
 * GameHost.Init.
 */
using System.IO;
using System.Linq;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleJobTests
    {
        /// <summary>
        /// Splits the log into lines so a check can match the end of one line, which is the path of
        /// a displayed element.
        /// </summary>
        private static string[] Lines(string output) => output.Split('\n');

        [Fact]
        public void SoundTogglesAreSavedShownAndAppliedAfterARestart()
        {
            var dir = GameHost.NewDataDir();
            // "wait 4" lets the title appear before clicking; switching both toggles off reports
            // the BGM volume as 0.00.
            var first = GameHost.Play(dir, "wait 4", "click OptionButton", "click BgmToggle", "click SeToggle", "show");
            Assert.Contains("sound TitleBgm volume 0.00", first);
            // Same directory, new run: the muted state is loaded, so the volume stays 0.00 and
            // neither toggle shows its On child, while BgmToggle itself is still listed and
            // clickable.
            var again = Lines(GameHost.Play(dir, "wait 4", "click OptionButton", "show"));
            Assert.Contains("sound TitleBgm volume 0.00", again);
            Assert.DoesNotContain(again, l => l.EndsWith("/BgmToggle/On") || l.EndsWith("/SeToggle/On"));
            Assert.Contains(again, l => l.EndsWith("UIOptionContainer(Clone)/BgmToggle [clickable]"));

            // Toggling BGM once more in a third run brings the volume back to 0.70 and shows its
            // On child again.
            var back = GameHost.Play(dir, "wait 4", "click OptionButton", "click BgmToggle", "show");
            Assert.Contains("sound TitleBgm volume 0.70", back);
            Assert.Contains(Lines(back), l => l.EndsWith("/BgmToggle/On"));
        }

        [Fact]
        public void AnEffectPlayedWhileItsClipIsStillLoadingIsHeard()
        {
            GameHost.Init();
            // Cache starts loading as a coroutine, but Play is called before loading finishes;
            // after 0.1 seconds of engine time a source must be playing that clip, so the request
            // is not lost while the clip loads.
            CoroutineManager.I.StartCoroutine(SoundManager.I.Se.Cache("lump_switch_1"));
            SoundManager.I.Se.Play("lump_switch_1");
            Engine.Run(0.1f);
            Assert.Contains(SoundManager.I.GetComponentsInChildren<AudioSource>(), s => s.isPlaying && s.clip.name == "lump_switch_1");
        }

        [Fact]
        public void OptionPopupsOpenAndClose()
        {
            var output = GameHost.Play(GameHost.NewDataDir(), "wait 4",
                "click PrivacyButton", "show", "click UIPrivacyPolicyContainer(Clone)/CloseButton",
                "click OptionButton", "click HelpButton", "show", "click UIHelpContainer(Clone)/CloseButton",
                "click InfoButton", "show", "click UIInfoContainer(Clone)/CloseButton", "click CloseButton", "show",
                "click OptionButton", "click MainMenuButton", "show");
            // Indexes 0 to 4 match the five "show" commands in the script.
            var shows = Save.Shows(output);
            Assert.Contains("Popup5/UIPrivacyPolicyContainer(Clone)/Text \"Privacy policy:", shows[0]);
            Assert.Contains("Popup5/UIHelpContainer(Clone)/Hint1 \"Tap the arrows", shows[1]);
            Assert.DoesNotContain("UIPrivacyPolicyContainer", shows[1]);
            Assert.Contains("Popup5/UIInfoContainer(Clone)/Title \"Credits\"", shows[2]);
            Assert.DoesNotContain("UIHelpContainer", shows[2]);
            // Index 3 follows the option popup's own CloseButton and index 4 its MainMenuButton;
            // both remove the option popup, and after the second one the title's StartButton is
            // clickable again.
            Assert.DoesNotContain("UIOptionContainer", shows[3]);
            Assert.DoesNotContain("UIOptionContainer", shows[4]);
            Assert.Contains("UITitleContainer(Clone)/StartButton [clickable]", shows[4]);
        }

        [Fact]
        public void WalkthroughOpensAfterFiveRewardedVideos()
        {
            var dir = GameHost.NewDataDir();
            // Six WebSiteButton clicks: each of the first five plays a rewarded video and advances
            // the counter, which is shown after clicks 1, 4 and 5, and the sixth opens the
            // walkthrough address.
            var output = GameHost.Play(dir, "wait 4", "click OptionButton",
                "click WebSiteButton", "show", "click WebSiteButton", "click WebSiteButton", "click WebSiteButton", "show",
                "click WebSiteButton", "show", "click WebSiteButton");
            var shows = Save.Shows(output);
            Assert.Contains("（1 / 5 ）", shows[0]);
            Assert.Contains("（4 / 5 ）", shows[1]);
            Assert.DoesNotContain(" / 5 ）", shows[2]);
            // Splitting on the phrase yields one more piece than it has occurrences, so the length
            // minus one counts the finished videos: 5.
            Assert.Equal(5, output.Split("rewarded video watched to the end").Length - 1);
            Assert.EndsWith("OpenURL: https://walkthroughs.gamestudio.example/rime-zh_Hans/\n> quit\n", output.Replace("\r", ""));
            // The count of watched videos is saved under the key "WelletecAd" in the data
            // directory's PlayerPrefs.json.
            Assert.Contains("\"WelletecAd\": 5", File.ReadAllText(Path.Combine(dir, "PlayerPrefs.json")));
        }

        [Fact]
        public void ShareAndRateOpenTheirAddresses()
        {
            var output = GameHost.Play(GameHost.NewDataDir(), "wait 4", "click TwitterButton", "click OptionButton", "click ReviewButton");
            // The share address carries its text and its store link percent-encoded.
            Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=I%20am%20trying%20to%20escape%20this%20snowed-in%20house%21"
                + "&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.zaldara.rime", output);
            Assert.Contains("OpenURL: http://www.publisher.example/", output);
        }
    }
}
