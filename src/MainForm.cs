/*
 * Finds a running process by its main window title, takes the library folder beside its
 * executable, and lets the user either switch the source URL inside that folder's Common.json or
 * download a new SkillLibrary.json into it. The constructor reads the three source URLs from app
 * settings, and every later action works on the folder path held in the read-only text box. The
 * search fills that box, and CheckControlEnabled then enables the buttons from Common.json's
 * current URL. Every overwrite of an existing library file first makes a backup copy beside it,
 * named with a timestamp.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using UpdUUCS.Properties;

namespace UpdUUCS
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The original and custom URLs are swapped for each other in Common.json;
        /// CheckControlEnabled compares against the original to tell which one is active.
        /// </summary>
        private string GitSourceOriginal = "";
        private string GitSourceCustom = "";
        /// <summary>
        /// Download address for SkillLibrary.json, requested with a plain GET.
        /// </summary>
        private string GitSourceSkillLibrary = "";
        /// <summary>
        /// A default instance has ProccesID 0, which FindUUCFolder_Click treats as "no matching
        /// process".
        /// </summary>
        private struct ProcInfo
        {
            public int ProccesID;
            public string FilePath;
        }
        #region 外部関数
        /// <summary>
        /// Called with a zero module handle, so it fills the buffer with the path of the process's
        /// main executable.
        /// </summary>
        [DllImport("psapi.dll")]
        private static extern uint GetModuleFileNameEx(
        IntPtr hProcess, 
        IntPtr hModule, 
        [Out] StringBuilder lpBaseName, 
        [In]
        [MarshalAs (UnmanagedType.U4)]
        int nSize);
        #endregion
        #region 同期関数
        public MainForm()
        {
            InitializeComponent();

            // Clears the path and disables all three action buttons, so none can run until a
            // search succeeds.
            InitializeForm();
            // Must run before any click handler, because the handlers read the URL fields it
            // fills.
            ReadSetting();
        }
        private void FindUUCFolder_Click(object sender, EventArgs e)
        {
            // Resets the form first, so a failed search leaves the path empty and every action
            // disabled.
            InitializeForm();
            ProcInfo procInfo = FindUmaUmaCruise();
            if(procInfo.ProccesID == 0)
            {
                MessageBox.Show(Resources.MsgUUCFolderNotFound.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The library folder must already exist; it is not created here.
            DirectoryInfo libPath = GetUmaLibPath(procInfo);
            if (!libPath.Exists)
            {
                MessageBox.Show(Resources.MsgUUCLibFolderNotFound.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            UUCExePath.Text = libPath.FullName;
            // Button states come from the folder's Common.json, not from the search itself.
            CheckControlEnabled(UUCExePath.Text);
            return;
        }
        /// <summary>
        /// 画面項目を初期状態に更新
        /// </summary>
        private void InitializeForm()
        {
            UUCExePath.Text = string.Empty;
            UpdateCommonJson.Enabled = false;
            RecoveryCommonJson.Enabled = false;
            UpdateSkillLibraryJson.Enabled = false;
        }
        /// <summary>
        /// Common.jsonの更新とバックアップ
        /// </summary>
        /// <param name="path">Common.jsonが配置されているフォルダパス。</param>
        /// <param name="origin">BooL型</param>
        private string ExecUpdateCommonJson(string path, bool origin)
        {
            // Returns an empty string on success or a message text on failure; the caller checks
            // only the length.
            string commonFile = Path.Combine(path, "Common.json");
            if (!File.Exists(commonFile))
            {
                return Resources.MsgUUCCommonFileNotFound.Replace("\\n", "\n");
            }
            FileInfo currFile = new FileInfo(commonFile);
            string fileData = "";
            using (StreamReader sr = new StreamReader(commonFile, Encoding.UTF8))
            {
                fileData = sr.ReadToEnd();
            }
            // With origin true, the original URL is replaced by the custom one, and with false the
            // reverse. The Replace works on the raw text, so every occurrence in the file changes,
            // not just the library URL field.
            string before = origin ? GitSourceOriginal : GitSourceCustom;
            string after = !origin ? GitSourceOriginal : GitSourceCustom;
            fileData = fileData.Replace(before, after);
            try
            {
                // The backup name carries a yyyyMMddHHmmss timestamp. CopyTo does not overwrite,
                // so a second backup within the same second throws and is reported as a backup
                // failure, and then the file is not rewritten.
                currFile.CopyTo(Path.Combine(currFile.Directory.FullName, $"Common_{DateTime.Now:yyyyMMddHHmmss}.Json"));
            }
            catch
            {
                return Resources.MsgUUCCommonBackupFailed.Replace("\\n", "\n");
            }
            try
            {
                // The file is rewritten as UTF-8 without a byte order mark. The backup already
                // exists, so a failed write still leaves a copy.
                using (StreamWriter sw = new StreamWriter(commonFile, false, new UTF8Encoding(false)))
                {
                    sw.Write(fileData);
                }
            }
            catch
            {
                return Resources.MsgUUCCommonUpdateFailed.Replace("\\n", "\n");
            }
            return "";
        }
        /// <summary>
        /// A missing file disables every action. Otherwise exactly one of update and recovery is
        /// enabled, and a URL matching neither configured value counts as custom, which enables
        /// recovery. If parsing fails, the button states stay as they were.
        /// </summary>
        private void CheckControlEnabled(string path)
        {
            string commonFile = Path.Combine(path, "Common.json");
            if (!File.Exists(commonFile))
            {
                MessageBox.Show(Resources.MsgUUCCommonFileNotFound.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                UpdateCommonJson.Enabled = false;
                RecoveryCommonJson.Enabled = false;
                UpdateSkillLibraryJson.Enabled = false;
                return;
            }

            try
            {
                using (FileStream fs = new FileStream(commonFile, FileMode.Open, FileAccess.Read))
                {
                    // The serializer maps public fields by name, so the JSON keys Common and
                    // UmaMusumeLibraryURL must match. A missing Common object raises an exception
                    // on the next line, which ends in the format error message.
                    CommonJson filedata = (CommonJson)new DataContractJsonSerializer(typeof(CommonJson)).ReadObject(fs);
                    bool isOrigin = filedata.Common.UmaMusumeLibraryURL == GitSourceOriginal;

                    UpdateCommonJson.Enabled = isOrigin;
                    RecoveryCommonJson.Enabled = !isOrigin;
                    UpdateSkillLibraryJson.Enabled = true;
                }
            }
            catch
            {
                MessageBox.Show(Resources.MsgUUCCommonFormatFailed.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void ReadSetting()
        {
            // Reads the appSettings entries from the application's configuration file.
            AppSettingsReader setting = new AppSettingsReader();
            GitSourceOriginal = (string)setting.GetValue("OriginSource", typeof(string));
            GitSourceCustom = (string)setting.GetValue("CustomSource", typeof(string));
            GitSourceSkillLibrary = (string)setting.GetValue("CustomSkillLib", typeof(string));
        }
        private ProcInfo FindUmaUmaCruise()
        {
            var result = new ProcInfo();
            // The first process whose main window title contains the search text is used, and the
            // loop stops there.
            foreach (Process proc in Process.GetProcesses())
            {
                if (proc.MainWindowTitle.IndexOf("UmaUmaCruise v") >= 0)
                {
                    var fullPath = new StringBuilder(1024);
                    GetModuleFileNameEx(proc.Handle, IntPtr.Zero, fullPath, 1024);
                    result.ProccesID = proc.Id;
                    // Trim removes surrounding whitespace from the path copied out of the
                    // 1024-character buffer.
                    result.FilePath = fullPath.ToString().Trim();
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// UmaUmaCruiseに適用されているUmaLibPathを取得する。
        /// </summary>
        /// <param name="pi">UmaUmaCruiseの実行モジュールパス。</param>
        /// <returns>UmaLibのパス</returns>
        private DirectoryInfo GetUmaLibPath(ProcInfo pi)
        {
            var fi = new FileInfo(pi.FilePath);
            // For an executable in folder X, the result is X\UmaLibrary.
            return new DirectoryInfo(Path.Combine(fi.DirectoryName, "UmaLibrary"));
        }
        /// <summary>
        /// Shared by both the update and the recovery buttons: the sender decides the direction,
        /// with the update button swapping original to custom and recovery swapping back. The
        /// confirmation defaults to No.
        /// </summary>
        private void UpdateCommonJson_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show(Resources.MsgUUCCommonUpdateConfirm.Replace("\\n", "\n"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No) { return; }
            var msgs = ExecUpdateCommonJson(UUCExePath.Text, sender.Equals(UpdateCommonJson));
            // Re-evaluated before any result is shown, so the buttons match the file even after a
            // failure.
            CheckControlEnabled(UUCExePath.Text);
            if (msgs.Length > 0)
            {
                MessageBox.Show(msgs, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show(Resources.MsgUUCCommonUpdateSuccess.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// SkillLibrary.jsonの更新
        /// </summary>
        private async void UpdateSkillLibraryJson_Click(object sender, EventArgs e)
        {
            //事前チェック
            var result = MessageBox.Show(Resources.MsgUUCSkillLibraryUpdateConfirm.Replace("\\n", "\n"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.No) { return; }
            //作業フォルダチェック
            string appPath = Assembly.GetExecutingAssembly().Location;
            FileInfo fi = new FileInfo(appPath);
            string workPath = Path.Combine(fi.DirectoryName, "work");
            if (!Directory.Exists(workPath))
            {
                Directory.CreateDirectory(workPath);
            }
            workPath = Path.Combine(workPath ,"SkillLibrary.json");
            // A leftover download is cleared of its read-only flag and deleted first; if that
            // fails, nothing is downloaded.
            if (File.Exists(workPath))
            {
                FileInfo fiWork = new FileInfo(workPath);
                try
                {
                    fiWork.IsReadOnly = false;
                    fiWork.Delete();
                }
                catch
                {
                    MessageBox.Show(Resources.MsgUUCSkillLibraryDelteFailed.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            //入手
            try
            {
                // Any exception from the request, the stream or the local file write lands in the
                // download-failed message below.
                using (var req = new HttpRequestMessage(HttpMethod.Get, GitSourceSkillLibrary))
                using (var cli = new HttpClient())
                using (var res = await cli.SendAsync(req))
                {
                    // Only a 200 response is saved; any other status stops with the not-found
                    // message.
                    if (res.StatusCode == HttpStatusCode.OK)
                    {
                        using (var content = res.Content)
                        using (Stream gitStream = await content.ReadAsStreamAsync())
                        using (FileStream fileStream = new FileStream(workPath, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            // The body is copied synchronously into the work file, which is
                            // created or truncated.
                            gitStream.CopyTo(fileStream);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.MsgUUCSkillLibraryGitNotFound.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch
            {
                MessageBox.Show(Resources.MsgUUCSkillLibraryDownloadFailed.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //上書き
            FileInfo fiCurr = new FileInfo(Path.Combine(UUCExePath.Text, "SkillLibrary.json"));
            FileInfo fiAfter = new FileInfo(workPath);
            // Only file sizes are compared, so a download with different content but the same
            // length is reported as no update needed. A library without the file gets the download.
            if (!fiCurr.Exists || fiCurr.Length != fiAfter.Length)
            {
                try
                {
                    // The current file, if any, is backed up before it is overwritten; if the
                    // backup fails, the replacement is not attempted.
                    if (fiCurr.Exists) { fiCurr.CopyTo(Path.Combine(fiCurr.Directory.FullName, $"SkillLibrary_{DateTime.Now:yyyyMMddHHmmss}.Json")); }
                }
                catch
                {
                    MessageBox.Show(Resources.MsgUUCSkillLibraryBackupFailed.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    // Overwrites the library file with the downloaded copy, which stays in the
                    // work folder until the next run deletes it.
                    fiAfter.CopyTo(fiCurr.FullName, true);
                }
                catch
                {
                    MessageBox.Show(Resources.MsgUUCSkillLibraryUpdateFailed.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                MessageBox.Show(Resources.MsgUUCSkillLibraryUpdateComplete.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Resources.MsgUUCSkillLibraryUpdateNotRequired.Replace("\\n", "\n"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region CommonJson定義クラス
        /// <summary>
        /// Holds only the one field that CheckControlEnabled reads; other keys in Common.json are
        /// ignored when it is read.
        /// </summary>
        public class CommonJson
        {
            public class CommonT
            {
                public string UmaMusumeLibraryURL;
            }
            public CommonT Common;
        }
        #endregion
    }
}
