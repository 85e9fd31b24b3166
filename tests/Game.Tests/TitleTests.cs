/*
 * Checks the title screen from a first launch onward: its buttons and music, the rating prompt
 * that depends on a launch count kept in the data directory, and the title's state machine as it
 * moves between idle, options and close on global button events. The last test builds the title
 * object directly and advances the engine clock itself, so popups and the title have time to open,
 * close and be destroyed.
 */
using System.Linq;
using Garrotra.EasyEvent;
using Title;
using UI.Option;
using UI.Title;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests
    {
        [Fact]
        public void StartShowsTheTitleWithItsButtonsAndMusic()
        {
            var output = GameHost.Play(GameHost.NewDataDir(), "wait 5", "show");
            var lines = output.Split('\n');
            foreach (var button in new[] { "StartButton", "OptionButton", "TwitterButton", "BBSButton", "PrivacyButton" })
            {
                Assert.Contains(lines, l => l.EndsWith("UITitleContainer(Clone)/" + button + " [clickable]"));
            }
            // On a fresh data directory ContinueButton is listed but not clickable.
            Assert.Contains(lines, l => l.EndsWith("UITitleContainer(Clone)/ContinueButton [not clickable]"));
            Assert.Contains("sound TitleBgm volume 0.70", output);
        }

        [Fact]
        public void FourthStartAsksForARatingAndTheForumButtonOpensItsAddress()
        {
            var dir = GameHost.NewDataDir();
            // Three runs on the same directory show no prompt; only the fourth asks for a rating.
            for (int i = 0; i < 3; i++) Assert.DoesNotContain("please rate", GameHost.Play(dir, "wait 3"));
            var output = GameHost.Play(dir, "wait 3", "click BBSButton");
            Assert.Contains("GameworksAppRate: please rate this app", output);
            Assert.Contains("OpenURL: http://forum.example/forums/bbs/rime/", output);
        }

        [Fact]
        public void StateMachineGoesToOptionsAndBackThenClosesOnStart()
        {
            GameHost.Init();
            var title = new GameObject("Title").AddComponent<UITitleContainer>();
            Engine.Run(0.1f);
            Assert.Equal("IdleState", title.GetInfo());

            // Button clicks arrive as global events named after the button.
            GlobalEvent.Invoke("OptionButton");
            Assert.Equal("OptionState", title.GetInfo());
            // Idle's OnFinish unhooked the title buttons: Start does nothing while options are open.
            GlobalEvent.Invoke("StartButton");
            Assert.Equal("OptionState", title.GetInfo());

            Engine.Run(1);
            var option = (UIOptionContainer)Object.FindObjectOfType(typeof(UIOptionContainer));
            option.CloseButton.onClick.Invoke();
            // One second lets the popup close and its object be destroyed; a destroyed Unity
            // object compares equal to null, which the next check relies on.
            Engine.Run(1);
            Assert.True(option == null);
            Assert.Equal("IdleState", title.GetInfo());

            GlobalEvent.Invoke("StartButton");
            Assert.Equal("CloseState", title.GetInfo());
            // Start from Idle records StartMode.Beginning, and within a second the title closes
            // and destroys itself.
            Assert.Equal(StartMode.Beginning, title.StartMode);
            Engine.Run(1);
            Assert.True(title == null);
        }
    }
}
