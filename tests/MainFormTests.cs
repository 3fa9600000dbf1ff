/*
 * Runs the real MainForm against a fresh folder under the temp path, pressing its buttons and
 * checking what it writes, which message texts it shows and which of its three action buttons end
 * up enabled. Open writes Common.json into the folder and points the form at it, and Click presses
 * a button while a timer answers each message box and records its text in shown. Private fields
 * and methods are reached by reflection, and expected texts come from the form assembly's
 * resources. The skill library tests also serve the download from a local HttpListener.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UpdUUCS.Tests
{
    /// <summary>
    /// Drives the real MainForm with its settings from the linked App.config. Message boxes are
    /// answered by a timer; their texts are collected in <see cref="shown"/>.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Used for every reflection lookup, both on MainForm and on the message box type.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A random name gives each test instance its own folder; the constructor creates it and
        /// Dispose deletes it with its contents.
        /// </summary>
        private readonly string lib = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> shown = new List<string>();
        private readonly MainForm form;

        public MainFormTests()
        {
            // Installed before the form exists, so work the form posts to a synchronization
            // context runs on this thread whenever Application.DoEvents pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(lib);
            form = new MainForm();
            // Click tells message boxes apart from the form by excluding the form itself and
            // requiring Visible.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(lib, true);
        }

        private string CommonFile => Path.Combine(lib, "Common.json");
        private static string Setting(string key) => ConfigurationManager.AppSettings[key];
        /// <summary>
        /// The resources store line breaks as a backslash and an n, so replacing them makes the
        /// expected text match what the boxes display.
        /// </summary>
        private static string Msg(string name) =>
            new ResourceManager("UpdUUCS.Properties.Resources", typeof(MainForm).Assembly).GetString(name).Replace("\\n", "\n");
        /// <summary>
        /// Searches nested controls too and takes the first match; a missing name fails with an
        /// index exception.
        /// </summary>
        private T Get<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];
        /// <summary>
        /// Exceptions thrown by the invoked method arrive wrapped in a TargetInvocationException.
        /// </summary>
        private object Call(string method, params object[] args) => typeof(MainForm).GetMethod(method, Private).Invoke(form, args);
        /// <summary>
        /// The order is switch, restore, skill library, which the expected arrays in the tests
        /// follow.
        /// </summary>
        private bool[] Enabled() =>
            new[] { "UpdateCommonJson", "RecoveryCommonJson", "UpdateSkillLibraryJson" }.Select(n => Get<Button>(n).Enabled).ToArray();

        /// <summary>Writes Common.json holding the address, and points the form at the folder as Find does.</summary>
        private string Open(string address)
        {
            // The address goes in unescaped, so it must hold no quotes or backslashes; tests
            // compare the returned text with the file later.
            string text = "{\"Common\":{\"UmaMusumeLibraryURL\":\"" + address + "\"}}";
            File.WriteAllText(CommonFile, text);
            Get<TextBox>("UUCExePath").Text = lib;
            // Calls CheckControlEnabled directly, so the button states follow the address just
            // written.
            Call("CheckControlEnabled", lib);
            return text;
        }

        /// <summary>Clicks the button and pumps messages until <paramref name="boxes"/> boxes were answered, in turn with the answers, then OK.</summary>
        private void Click(string button, int boxes, params DialogResult[] answers)
        {
            var answered = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Add returns false for a box that is still closing from an earlier tick, so
                    // no box is recorded twice; ToList copies the list before setting DialogResult
                    // closes boxes and changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && answered.Add(f)).ToList())
                    {
                        // The message box type must have a private msgbox_text field, or this
                        // lookup fails.
                        shown.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                        // The n-th box gets answers[n-1], and boxes beyond the answers get OK:
                        // with one Yes, the first box gets Yes and the second gets OK.
                        box.DialogResult = shown.Count <= answers.Length ? answers[shown.Count - 1] : DialogResult.OK;
                    }
                };
                timer.Start();
                // If the handler shows a box modally, PerformClick returns only once the box
                // closes, and the timer still ticks inside that modal loop.
                Get<Button>(button).PerformClick();
                // Waits for boxes shown after the click returns, giving up after 30 seconds so
                // that the assertion below reports the shortfall.
                for (DateTime until = DateTime.Now.AddSeconds(30); shown.Count < boxes && DateTime.Now < until; Thread.Sleep(10))
                {
                    Application.DoEvents();
                }
            }
            Assert.Equal(boxes, shown.Count);
        }

        [Fact]
        public void Start_ReadsSettingsAndOpensWithActionsDisabled()
        {
            Assert.Equal(Setting("OriginSource"), typeof(MainForm).GetField("GitSourceOriginal", Private).GetValue(form));
            Assert.Equal(Setting("CustomSource"), typeof(MainForm).GetField("GitSourceCustom", Private).GetValue(form));
            Assert.Equal(Setting("CustomSkillLib"), typeof(MainForm).GetField("GitSourceSkillLibrary", Private).GetValue(form));
            Assert.Equal("", Get<TextBox>("UUCExePath").Text);
            // With no folder chosen, all three actions start disabled.
            Assert.Equal(new[] { false, false, false }, Enabled());
        }

        [Fact]
        public void Find_WithoutTheHost_ShowsNotFoundAndResetsTheForm()
        {
            Open(Setting("OriginSource"));
            // Exactly one box is expected, and even though Open had enabled buttons, Find clears
            // the path and disables them again.
            Click("FindUUCFolder", 1);
            Assert.Equal(Msg("MsgUUCFolderNotFound"), shown[0]);
            Assert.Equal("", Get<TextBox>("UUCExePath").Text);
            Assert.Equal(new[] { false, false, false }, Enabled());
        }

        [Fact]
        public void CheckControlEnabled_FollowsTheLibraryAddress()
        {
            Open(Setting("OriginSource"));
            // Only the origin address enables switch; any other address, known or not, enables
            // restore.
            Assert.Equal(new[] { true, false, true }, Enabled());
            Open(Setting("CustomSource"));
            Assert.Equal(new[] { false, true, true }, Enabled());
            Open("http://localhost/other/");
            Assert.Equal(new[] { false, true, true }, Enabled());
        }

        [Theory]
        [InlineData("UpdateCommonJson", "OriginSource", "CustomSource")]
        [InlineData("RecoveryCommonJson", "CustomSource", "OriginSource")]
        public void SwitchAndRestore_AnsweredYes_SwapAddressAfterBackup(string button, string from, string to)
        {
            string old = Open(Setting(from));
            bool[] before = Enabled();
            // Two boxes are expected: the confirmation, answered Yes, and then the result,
            // answered OK.
            Click(button, 2, DialogResult.Yes);
            Assert.Equal(Msg("MsgUUCCommonUpdateSuccess"), shown[1]);
            byte[] written = File.ReadAllBytes(CommonFile);
            // A first byte other than 0xEF means the file was written without a UTF-8 byte order
            // mark.
            Assert.NotEqual(0xEF, written[0]);
            Assert.Equal(old.Replace(Setting(from), Setting(to)), Encoding.UTF8.GetString(written));
            string backup = Assert.Single(Directory.GetFiles(lib, "Common_*.Json"));
            Assert.Matches(@"Common_\d{14}\.Json$", backup);
            Assert.Equal(old, File.ReadAllText(backup));
            // Switch and restore trade their states, and the skill library button stays enabled.
            Assert.Equal(new[] { before[1], before[0], true }, Enabled());
        }

        [Fact]
        public void Switch_AnsweredNo_ChangesNothing()
        {
            string old = Open(Setting("OriginSource"));
            Click("UpdateCommonJson", 1, DialogResult.No);
            Assert.Equal(old, File.ReadAllText(CommonFile));
            // Only Common.json is left, so no backup was made.
            Assert.Single(Directory.GetFiles(lib));
        }

        [Fact]
        public void Update_WithoutCommonJson_ReportsFileNotFoundAndWritesNothing()
        {
            // Called directly, the method returns its message text rather than showing it.
            Assert.Equal(Msg("MsgUUCCommonFileNotFound"), Call("ExecUpdateCommonJson", lib, true));
            Assert.Empty(Directory.GetFiles(lib));
        }

        [Theory]
        [InlineData("{\"Skill\":[\"new\",\"more\"]}", "MsgUUCSkillLibraryUpdateComplete")]
        [InlineData("{\"Skill\":[\"new\"]}", "MsgUUCSkillLibraryUpdateNotRequired")]
        [InlineData(null, "MsgUUCSkillLibraryGitNotFound")]
        [InlineData("{\"Skill\":[\"new\"]}", "MsgUUCSkillLibraryUpdateComplete", false)]
        public void SkillLibrary_ReplacedOnlyWhenTheDownloadDiffersInSize(string served, string message, bool present = true)
        {
            // The served bodies are compared by size: ["new"] is as long as this text, so nothing
            // is replaced, ["new","more"] is longer, so the file is replaced, and with no local
            // file the download is written as new.
            const string old = "{\"Skill\":[\"old\"]}";
            string skillFile = Path.Combine(lib, "SkillLibrary.json");
            if (present)
            {
                File.WriteAllText(skillFile, old);
            }
            Open(Setting("OriginSource"));
            var source = new Uri(Setting("CustomSkillLib"));
            var server = new HttpListener();
            // Binds the scheme, host and port of CustomSkillLib so the form's download reaches
            // this listener, which requires that setting to name an address the listener can bind.
            server.Prefixes.Add(source.GetLeftPart(UriPartial.Authority) + "/");
            server.Start();
            // Answers a single request, returning 404 when served is null or the path differs.
            server.BeginGetContext(ar =>
            {
                HttpListenerContext ctx = server.EndGetContext(ar);
                if (served == null || ctx.Request.Url.AbsolutePath != source.AbsolutePath)
                {
                    ctx.Response.StatusCode = 404;
                }
                else
                {
                    byte[] body = Encoding.UTF8.GetBytes(served);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
                ctx.Response.Close();
            }, null);
            try
            {
                Click("UpdateSkillLibraryJson", 2, DialogResult.Yes);
            }
            finally
            {
                // Closing the listener in finally releases the port even when Click's assertion
                // fails.
                server.Close();
            }
            Assert.Equal(Msg(message), shown[1]);
            bool replaced = message == "MsgUUCSkillLibraryUpdateComplete";
            Assert.Equal(replaced ? served : old, File.ReadAllText(skillFile));
            string[] backups = Directory.GetFiles(lib, "SkillLibrary_*.Json");
            // A backup holding the old text exists only when an existing file was replaced.
            Assert.Equal(replaced && present ? new[] { old } : new string[0], backups.Select(File.ReadAllText));
        }
    }
}
