namespace ECDAQ_Motion
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.text_LinkUp = new System.Windows.Forms.TextBox();
            this.text_Wc = new System.Windows.Forms.TextBox();
            this.text_AlStates = new System.Windows.Forms.TextBox();
            this.text_SlavesResp = new System.Windows.Forms.TextBox();
            this.btn_Start = new System.Windows.Forms.Button();
            this.cmb_Adpater = new System.Windows.Forms.ComboBox();
            this.btn_AxisErrorReset = new System.Windows.Forms.Button();
            this.text_AxisVel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.text_AxisPos = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.text_AxisAcc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.text_AxisDec = new System.Windows.Forms.TextBox();
            this.btn_AxisResetPos = new System.Windows.Forms.Button();
            this.btn_AxisMoveAbs = new System.Windows.Forms.Button();
            this.btn_AxisStop = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_LoopRun = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pic_POT = new System.Windows.Forms.PictureBox();
            this.pic_NOT = new System.Windows.Forms.PictureBox();
            this.pic_Error = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.text_Axis_Vel = new System.Windows.Forms.TextBox();
            this.text_Axis_Pos = new System.Windows.Forms.TextBox();
            this.text_Axis_State = new System.Windows.Forms.TextBox();
            this.lsb_LogMsg = new System.Windows.Forms.ListBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btn_ReScan = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_POT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_NOT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Error)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adapter:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_ReScan);
            this.groupBox1.Controls.Add(this.text_LinkUp);
            this.groupBox1.Controls.Add(this.text_Wc);
            this.groupBox1.Controls.Add(this.text_AlStates);
            this.groupBox1.Controls.Add(this.text_SlavesResp);
            this.groupBox1.Controls.Add(this.btn_Start);
            this.groupBox1.Controls.Add(this.cmb_Adpater);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(429, 97);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "EtherCAT communication";
            // 
            // text_LinkUp
            // 
            this.text_LinkUp.Location = new System.Drawing.Point(341, 60);
            this.text_LinkUp.Name = "text_LinkUp";
            this.text_LinkUp.ReadOnly = true;
            this.text_LinkUp.Size = new System.Drawing.Size(75, 25);
            this.text_LinkUp.TabIndex = 6;
            // 
            // text_Wc
            // 
            this.text_Wc.Location = new System.Drawing.Point(262, 60);
            this.text_Wc.Name = "text_Wc";
            this.text_Wc.ReadOnly = true;
            this.text_Wc.Size = new System.Drawing.Size(75, 25);
            this.text_Wc.TabIndex = 5;
            // 
            // text_AlStates
            // 
            this.text_AlStates.Location = new System.Drawing.Point(183, 60);
            this.text_AlStates.Name = "text_AlStates";
            this.text_AlStates.ReadOnly = true;
            this.text_AlStates.Size = new System.Drawing.Size(75, 25);
            this.text_AlStates.TabIndex = 4;
            // 
            // text_SlavesResp
            // 
            this.text_SlavesResp.Location = new System.Drawing.Point(104, 60);
            this.text_SlavesResp.Name = "text_SlavesResp";
            this.text_SlavesResp.ReadOnly = true;
            this.text_SlavesResp.Size = new System.Drawing.Size(75, 25);
            this.text_SlavesResp.TabIndex = 3;
            // 
            // btn_Start
            // 
            this.btn_Start.Location = new System.Drawing.Point(15, 60);
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.Size = new System.Drawing.Size(75, 25);
            this.btn_Start.TabIndex = 2;
            this.btn_Start.Text = "Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // cmb_Adpater
            // 
            this.cmb_Adpater.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Adpater.FormattingEnabled = true;
            this.cmb_Adpater.Location = new System.Drawing.Point(77, 25);
            this.cmb_Adpater.Name = "cmb_Adpater";
            this.cmb_Adpater.Size = new System.Drawing.Size(260, 23);
            this.cmb_Adpater.TabIndex = 1;
            // 
            // btn_AxisErrorReset
            // 
            this.btn_AxisErrorReset.Location = new System.Drawing.Point(14, 81);
            this.btn_AxisErrorReset.Name = "btn_AxisErrorReset";
            this.btn_AxisErrorReset.Size = new System.Drawing.Size(75, 25);
            this.btn_AxisErrorReset.TabIndex = 3;
            this.btn_AxisErrorReset.Text = "Reset Err";
            this.btn_AxisErrorReset.UseVisualStyleBackColor = true;
            this.btn_AxisErrorReset.Click += new System.EventHandler(this.btn_AxisErrorReset_Click);
            // 
            // text_AxisVel
            // 
            this.text_AxisVel.Location = new System.Drawing.Point(14, 47);
            this.text_AxisVel.Name = "text_AxisVel";
            this.text_AxisVel.Size = new System.Drawing.Size(90, 25);
            this.text_AxisVel.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(36, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "Velocity";
            // 
            // text_AxisPos
            // 
            this.text_AxisPos.Location = new System.Drawing.Point(116, 47);
            this.text_AxisPos.Name = "text_AxisPos";
            this.text_AxisPos.Size = new System.Drawing.Size(90, 25);
            this.text_AxisPos.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(137, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 15);
            this.label3.TabIndex = 7;
            this.label3.Text = "Position";
            // 
            // text_AxisAcc
            // 
            this.text_AxisAcc.Location = new System.Drawing.Point(219, 47);
            this.text_AxisAcc.Name = "text_AxisAcc";
            this.text_AxisAcc.Size = new System.Drawing.Size(90, 25);
            this.text_AxisAcc.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(226, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Acceleration";
            // 
            // text_AxisDec
            // 
            this.text_AxisDec.Location = new System.Drawing.Point(321, 47);
            this.text_AxisDec.Name = "text_AxisDec";
            this.text_AxisDec.Size = new System.Drawing.Size(90, 25);
            this.text_AxisDec.TabIndex = 10;
            // 
            // btn_AxisResetPos
            // 
            this.btn_AxisResetPos.Location = new System.Drawing.Point(96, 81);
            this.btn_AxisResetPos.Name = "btn_AxisResetPos";
            this.btn_AxisResetPos.Size = new System.Drawing.Size(75, 25);
            this.btn_AxisResetPos.TabIndex = 12;
            this.btn_AxisResetPos.Text = "Reset Pos";
            this.btn_AxisResetPos.UseVisualStyleBackColor = true;
            this.btn_AxisResetPos.Click += new System.EventHandler(this.btn_AxisResetPos_Click);
            // 
            // btn_AxisMoveAbs
            // 
            this.btn_AxisMoveAbs.Location = new System.Drawing.Point(254, 81);
            this.btn_AxisMoveAbs.Name = "btn_AxisMoveAbs";
            this.btn_AxisMoveAbs.Size = new System.Drawing.Size(75, 25);
            this.btn_AxisMoveAbs.TabIndex = 13;
            this.btn_AxisMoveAbs.Text = "MoveAbs";
            this.btn_AxisMoveAbs.UseVisualStyleBackColor = true;
            this.btn_AxisMoveAbs.Click += new System.EventHandler(this.btn_AxisMoveAbs_Click);
            // 
            // btn_AxisStop
            // 
            this.btn_AxisStop.Location = new System.Drawing.Point(336, 81);
            this.btn_AxisStop.Name = "btn_AxisStop";
            this.btn_AxisStop.Size = new System.Drawing.Size(75, 25);
            this.btn_AxisStop.TabIndex = 14;
            this.btn_AxisStop.Text = "Stop";
            this.btn_AxisStop.UseVisualStyleBackColor = true;
            this.btn_AxisStop.Click += new System.EventHandler(this.btn_AxisStop_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk_LoopRun);
            this.groupBox2.Controls.Add(this.btn_AxisStop);
            this.groupBox2.Controls.Add(this.btn_AxisMoveAbs);
            this.groupBox2.Controls.Add(this.btn_AxisResetPos);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.text_AxisDec);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.text_AxisAcc);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.text_AxisPos);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.text_AxisVel);
            this.groupBox2.Controls.Add(this.btn_AxisErrorReset);
            this.groupBox2.Location = new System.Drawing.Point(10, 108);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(429, 118);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Axis 0 Motion Control";
            // 
            // chk_LoopRun
            // 
            this.chk_LoopRun.AutoSize = true;
            this.chk_LoopRun.Location = new System.Drawing.Point(190, 85);
            this.chk_LoopRun.Name = "chk_LoopRun";
            this.chk_LoopRun.Size = new System.Drawing.Size(59, 19);
            this.chk_LoopRun.TabIndex = 15;
            this.chk_LoopRun.Text = "Loop";
            this.chk_LoopRun.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(327, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Deceleration";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pic_POT);
            this.groupBox3.Controls.Add(this.pic_NOT);
            this.groupBox3.Controls.Add(this.pic_Error);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.text_Axis_Vel);
            this.groupBox3.Controls.Add(this.text_Axis_Pos);
            this.groupBox3.Controls.Add(this.text_Axis_State);
            this.groupBox3.Location = new System.Drawing.Point(10, 232);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(428, 83);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Axis 0 Motion State";
            // 
            // pic_POT
            // 
            this.pic_POT.InitialImage = global::ECDAQ_Motion.Properties.Resources.LED_DISABLE;
            this.pic_POT.Location = new System.Drawing.Point(383, 47);
            this.pic_POT.Name = "pic_POT";
            this.pic_POT.Size = new System.Drawing.Size(25, 25);
            this.pic_POT.TabIndex = 17;
            this.pic_POT.TabStop = false;
            // 
            // pic_NOT
            // 
            this.pic_NOT.InitialImage = global::ECDAQ_Motion.Properties.Resources.LED_DISABLE;
            this.pic_NOT.Location = new System.Drawing.Point(339, 47);
            this.pic_NOT.Name = "pic_NOT";
            this.pic_NOT.Size = new System.Drawing.Size(25, 25);
            this.pic_NOT.TabIndex = 16;
            this.pic_NOT.TabStop = false;
            // 
            // pic_Error
            // 
            this.pic_Error.InitialImage = global::ECDAQ_Motion.Properties.Resources.LED_DISABLE;
            this.pic_Error.Location = new System.Drawing.Point(294, 47);
            this.pic_Error.Name = "pic_Error";
            this.pic_Error.Size = new System.Drawing.Size(25, 25);
            this.pic_Error.TabIndex = 15;
            this.pic_Error.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(334, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 15);
            this.label9.TabIndex = 14;
            this.label9.Text = "NOT";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(379, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 15);
            this.label10.TabIndex = 13;
            this.label10.Text = "POT";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(289, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 15);
            this.label11.TabIndex = 12;
            this.label11.Text = "Error";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(116, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 15);
            this.label8.TabIndex = 11;
            this.label8.Text = "Position";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(203, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 15);
            this.label7.TabIndex = 10;
            this.label7.Text = "Velocity";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "Status";
            // 
            // text_Axis_Vel
            // 
            this.text_Axis_Vel.Location = new System.Drawing.Point(190, 47);
            this.text_Axis_Vel.Name = "text_Axis_Vel";
            this.text_Axis_Vel.ReadOnly = true;
            this.text_Axis_Vel.Size = new System.Drawing.Size(80, 25);
            this.text_Axis_Vel.TabIndex = 8;
            // 
            // text_Axis_Pos
            // 
            this.text_Axis_Pos.Location = new System.Drawing.Point(102, 47);
            this.text_Axis_Pos.Name = "text_Axis_Pos";
            this.text_Axis_Pos.ReadOnly = true;
            this.text_Axis_Pos.Size = new System.Drawing.Size(80, 25);
            this.text_Axis_Pos.TabIndex = 7;
            // 
            // text_Axis_State
            // 
            this.text_Axis_State.Location = new System.Drawing.Point(14, 47);
            this.text_Axis_State.Name = "text_Axis_State";
            this.text_Axis_State.ReadOnly = true;
            this.text_Axis_State.Size = new System.Drawing.Size(80, 25);
            this.text_Axis_State.TabIndex = 6;
            // 
            // lsb_LogMsg
            // 
            this.lsb_LogMsg.FormattingEnabled = true;
            this.lsb_LogMsg.ItemHeight = 15;
            this.lsb_LogMsg.Location = new System.Drawing.Point(10, 322);
            this.lsb_LogMsg.Name = "lsb_LogMsg";
            this.lsb_LogMsg.Size = new System.Drawing.Size(429, 64);
            this.lsb_LogMsg.TabIndex = 18;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btn_ReScan
            // 
            this.btn_ReScan.Location = new System.Drawing.Point(342, 24);
            this.btn_ReScan.Name = "btn_ReScan";
            this.btn_ReScan.Size = new System.Drawing.Size(75, 25);
            this.btn_ReScan.TabIndex = 7;
            this.btn_ReScan.Text = "ReScan";
            this.btn_ReScan.UseVisualStyleBackColor = true;
            this.btn_ReScan.Click += new System.EventHandler(this.btn_ReScan_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 393);
            this.Controls.Add(this.lsb_LogMsg);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form1";
            this.Text = "ECDAQ_Motion for ECAT-2091S/2094S";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_POT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_NOT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox text_LinkUp;
        private System.Windows.Forms.TextBox text_Wc;
        private System.Windows.Forms.TextBox text_AlStates;
        private System.Windows.Forms.TextBox text_SlavesResp;
        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.ComboBox cmb_Adpater;
        private System.Windows.Forms.Button btn_AxisErrorReset;
        private System.Windows.Forms.TextBox text_AxisVel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox text_AxisPos;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox text_AxisAcc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox text_AxisDec;
        private System.Windows.Forms.Button btn_AxisResetPos;
        private System.Windows.Forms.Button btn_AxisMoveAbs;
        private System.Windows.Forms.Button btn_AxisStop;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pic_Error;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox text_Axis_Vel;
        private System.Windows.Forms.TextBox text_Axis_Pos;
        private System.Windows.Forms.TextBox text_Axis_State;
        private System.Windows.Forms.PictureBox pic_POT;
        private System.Windows.Forms.PictureBox pic_NOT;
        private System.Windows.Forms.ListBox lsb_LogMsg;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btn_ReScan;
        private System.Windows.Forms.CheckBox chk_LoopRun;
    }
}
