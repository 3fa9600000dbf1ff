namespace UpdUUCS
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.Usage01 = new System.Windows.Forms.Label();
            this.FindUUCFolder = new System.Windows.Forms.Button();
            this.UUCExePathGroup = new System.Windows.Forms.GroupBox();
            this.UUCExePath = new System.Windows.Forms.TextBox();
            this.UpdateCommonJson = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.RecoveryCommonJson = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.UpdateSkillLibraryJson = new System.Windows.Forms.Button();
            this.UUCExePathGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // Usage01
            // 
            this.Usage01.AutoSize = true;
            this.Usage01.Location = new System.Drawing.Point(12, 9);
            this.Usage01.Name = "Usage01";
            this.Usage01.Size = new System.Drawing.Size(428, 18);
            this.Usage01.TabIndex = 0;
            this.Usage01.Text = "1．UmaUmaCruiseを起動して、下のボタンを押してください。";
            // 
            // FindUUCFolder
            // 
            this.FindUUCFolder.Location = new System.Drawing.Point(15, 39);
            this.FindUUCFolder.Name = "FindUUCFolder";
            this.FindUUCFolder.Size = new System.Drawing.Size(405, 45);
            this.FindUUCFolder.TabIndex = 1;
            this.FindUUCFolder.Text = "UmaUmaCruiseを検索";
            this.FindUUCFolder.UseVisualStyleBackColor = true;
            this.FindUUCFolder.Click += new System.EventHandler(this.FindUUCFolder_Click);
            // 
            // UUCExePathGroup
            // 
            this.UUCExePathGroup.Controls.Add(this.UUCExePath);
            this.UUCExePathGroup.Location = new System.Drawing.Point(15, 99);
            this.UUCExePathGroup.Name = "UUCExePathGroup";
            this.UUCExePathGroup.Size = new System.Drawing.Size(834, 65);
            this.UUCExePathGroup.TabIndex = 2;
            this.UUCExePathGroup.TabStop = false;
            this.UUCExePathGroup.Text = "UmaUmaCruiseのインストール場所(ライブラリパス)";
            // 
            // UUCExePath
            // 
            this.UUCExePath.Location = new System.Drawing.Point(21, 24);
            this.UUCExePath.Name = "UUCExePath";
            this.UUCExePath.ReadOnly = true;
            this.UUCExePath.Size = new System.Drawing.Size(795, 25);
            this.UUCExePath.TabIndex = 0;
            // 
            // UpdateCommonJson
            // 
            this.UpdateCommonJson.Enabled = false;
            this.UpdateCommonJson.Location = new System.Drawing.Point(15, 210);
            this.UpdateCommonJson.Name = "UpdateCommonJson";
            this.UpdateCommonJson.Size = new System.Drawing.Size(405, 45);
            this.UpdateCommonJson.TabIndex = 4;
            this.UpdateCommonJson.Text = "設定ファイルの内容を変更する";
            this.UpdateCommonJson.UseVisualStyleBackColor = true;
            this.UpdateCommonJson.Click += new System.EventHandler(this.UpdateCommonJson_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(520, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "2．UmaUmaCruiseの設定を変更する場合は下のボタンを押してください。";
            // 
            // RecoveryCommonJson
            // 
            this.RecoveryCommonJson.Enabled = false;
            this.RecoveryCommonJson.Location = new System.Drawing.Point(444, 210);
            this.RecoveryCommonJson.Name = "RecoveryCommonJson";
            this.RecoveryCommonJson.Size = new System.Drawing.Size(405, 45);
            this.RecoveryCommonJson.TabIndex = 5;
            this.RecoveryCommonJson.Text = "設定ファイルの内容を元に戻す";
            this.RecoveryCommonJson.UseVisualStyleBackColor = true;
            this.RecoveryCommonJson.Click += new System.EventHandler(this.UpdateCommonJson_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 273);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(433, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "3．スキル情報を更新する場合は下のボタンを押してください。";
            // 
            // UpdateSkillLibraryJson
            // 
            this.UpdateSkillLibraryJson.Location = new System.Drawing.Point(15, 307);
            this.UpdateSkillLibraryJson.Name = "UpdateSkillLibraryJson";
            this.UpdateSkillLibraryJson.Size = new System.Drawing.Size(405, 45);
            this.UpdateSkillLibraryJson.TabIndex = 7;
            this.UpdateSkillLibraryJson.Text = "SkillLibrary.jsonを更新する";
            this.UpdateSkillLibraryJson.UseVisualStyleBackColor = true;
            this.UpdateSkillLibraryJson.Click += new System.EventHandler(this.UpdateSkillLibraryJson_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 366);
            this.Controls.Add(this.UpdateSkillLibraryJson);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.UUCExePathGroup);
            this.Controls.Add(this.RecoveryCommonJson);
            this.Controls.Add(this.UpdateCommonJson);
            this.Controls.Add(this.FindUUCFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Usage01);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UmaUmaCruise更新元変更ツール";
            this.UUCExePathGroup.ResumeLayout(false);
            this.UUCExePathGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Usage01;
        private System.Windows.Forms.Button FindUUCFolder;
        private System.Windows.Forms.GroupBox UUCExePathGroup;
        private System.Windows.Forms.TextBox UUCExePath;
        private System.Windows.Forms.Button UpdateCommonJson;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button RecoveryCommonJson;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button UpdateSkillLibraryJson;
    }
}
