namespace JalsaVio
{
	partial class DataStreamingUI
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridDevices = new System.Windows.Forms.DataGridView();
			this.Stream = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.AutoStream = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeviceModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Firmware = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Frequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Battery = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Operator = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SubjectNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxDataFolder = new System.Windows.Forms.TextBox();
			this.btnBrowseDataFolder = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.liveSensorData = new JalsaVio.LiveSensorData();
			this.labelBluetoothError = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDevices)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridDevices
			// 
			this.dataGridDevices.AllowUserToAddRows = false;
			this.dataGridDevices.AllowUserToDeleteRows = false;
			alternatingRowStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			alternatingRowStyle.ForeColor = System.Drawing.Color.Black;
			this.dataGridDevices.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
			this.dataGridDevices.BackgroundColor = System.Drawing.SystemColors.InactiveBorder;
			this.dataGridDevices.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Stream,
			this.AutoStream,
			this.Serial,
			this.DeviceType,
			this.DeviceModel,
			this.Firmware,
			this.Frequency,
			this.Battery,
			this.Operator,
			this.SubjectNotes});
			this.dataGridDevices.Location = new System.Drawing.Point(7, 35);
			this.dataGridDevices.MultiSelect = false;
			this.dataGridDevices.Name = "dataGridDevices";
			this.dataGridDevices.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
			this.dataGridDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridDevices.ShowCellErrors = false;
			this.dataGridDevices.ShowEditingIcon = false;
			this.dataGridDevices.Size = new System.Drawing.Size(826, 118);
			this.dataGridDevices.TabIndex = 1;
			this.dataGridDevices.VirtualMode = true;
			this.dataGridDevices.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridDevices_CellFormatting);
			this.dataGridDevices.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridDevices_RowEnter);
			this.dataGridDevices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridDevices_KeyDown);
			// 
			// Stream
			// 
			this.Stream.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Stream.DataPropertyName = "WriteStreamEnabled";
			this.Stream.HeaderText = "Stream";
			this.Stream.Name = "Stream";
			this.Stream.Width = 47;
			// 
			// AutoStream
			// 
			this.AutoStream.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.AutoStream.DataPropertyName = "AutoStreamEnabled";
			this.AutoStream.HeaderText = "Auto-Stream";
			this.AutoStream.Name = "AutoStream";
			this.AutoStream.Width = 74;
			// 
			// Serial
			// 
			this.Serial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Serial.DataPropertyName = "DeviceUniqueSerialCode";
			this.Serial.HeaderText = "Serial";
			this.Serial.Name = "Serial";
			this.Serial.ReadOnly = true;
			this.Serial.Width = 58;
			// 
			// DeviceType
			// 
			this.DeviceType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.DeviceType.DataPropertyName = "DeviceType";
			this.DeviceType.HeaderText = "Device Type";
			this.DeviceType.Name = "DeviceType";
			this.DeviceType.ReadOnly = true;
			this.DeviceType.Width = 91;
			// 
			// DeviceModel
			// 
			this.DeviceModel.DataPropertyName = "DeviceModel";
			this.DeviceModel.HeaderText = "Model";
			this.DeviceModel.Name = "DeviceModel";
			this.DeviceModel.ReadOnly = true;
			// 
			// Firmware
			// 
			this.Firmware.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Firmware.DataPropertyName = "FirmwareVersion";
			this.Firmware.HeaderText = "Firmware";
			this.Firmware.Name = "Firmware";
			this.Firmware.ReadOnly = true;
			this.Firmware.Width = 76;
			// 
			// Frequency
			// 
			this.Frequency.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Frequency.DataPropertyName = "MeasurementFrequency";
			this.Frequency.HeaderText = "Frequency";
			this.Frequency.Name = "Frequency";
			this.Frequency.ReadOnly = true;
			this.Frequency.Width = 83;
			// 
			// Battery
			// 
			this.Battery.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Battery.DataPropertyName = "BatteryLevelString";
			this.Battery.HeaderText = "Battery";
			this.Battery.Name = "Battery";
			this.Battery.ReadOnly = true;
			this.Battery.Width = 68;
			// 
			// Operator
			// 
			this.Operator.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Operator.DataPropertyName = "ConfigOperatorID";
			this.Operator.HeaderText = "Operator";
			this.Operator.Name = "Operator";
			this.Operator.ReadOnly = true;
			this.Operator.Width = 76;
			// 
			// SubjectNotes
			// 
			this.SubjectNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SubjectNotes.DataPropertyName = "SubjectNotes";
			this.SubjectNotes.HeaderText = "Subject Notes";
			this.SubjectNotes.Name = "SubjectNotes";
			this.SubjectNotes.ReadOnly = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(7, 156);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(181, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Select data streaming output folder:";
			// 
			// textBoxDataFolder
			// 
			this.textBoxDataFolder.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.textBoxDataFolder.Location = new System.Drawing.Point(7, 173);
			this.textBoxDataFolder.Name = "textBoxDataFolder";
			this.textBoxDataFolder.Size = new System.Drawing.Size(751, 21);
			this.textBoxDataFolder.TabIndex = 3;
			this.textBoxDataFolder.TextChanged += new System.EventHandler(this.textBoxDataFolder_TextChanged);
			// 
			// btnBrowseDataFolder
			// 
			this.btnBrowseDataFolder.BackColor = System.Drawing.Color.FromArgb(0, 104, 205);
			this.btnBrowseDataFolder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnBrowseDataFolder.ForeColor = System.Drawing.Color.White;
			this.btnBrowseDataFolder.Location = new System.Drawing.Point(764, 172);
			this.btnBrowseDataFolder.Name = "btnBrowseDataFolder";
			this.btnBrowseDataFolder.Size = new System.Drawing.Size(69, 23);
			this.btnBrowseDataFolder.TabIndex = 7;
			this.btnBrowseDataFolder.Text = "Browse";
			this.btnBrowseDataFolder.UseVisualStyleBackColor = false;
			this.btnBrowseDataFolder.Click += new System.EventHandler(this.btnBrowseDataFolder_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(7, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Detected GENEAir devices:";
			// 
			// liveSensorData
			// 
			this.liveSensorData.ForeColor = System.Drawing.Color.White;
			this.liveSensorData.Location = new System.Drawing.Point(7, 201);
			this.liveSensorData.Name = "liveSensorData";
			this.liveSensorData.Size = new System.Drawing.Size(827, 191);
			this.liveSensorData.TabIndex = 13;
			// 
			// labelBluetoothError
			// 
			this.labelBluetoothError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelBluetoothError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBluetoothError.ForeColor = System.Drawing.Color.Red;
			this.labelBluetoothError.Location = new System.Drawing.Point(229, 11);
			this.labelBluetoothError.Name = "labelBluetoothError";
			this.labelBluetoothError.Size = new System.Drawing.Size(604, 16);
			this.labelBluetoothError.TabIndex = 14;
			this.labelBluetoothError.Text = "labelBluetoothError";
			this.labelBluetoothError.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DataStreamingUI
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(57, 57, 57);
			this.Controls.Add(this.labelBluetoothError);
			this.Controls.Add(this.liveSensorData);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnBrowseDataFolder);
			this.Controls.Add(this.textBoxDataFolder);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataGridDevices);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "DataStreamingUI";
			this.Size = new System.Drawing.Size(840, 400);
			this.Load += new System.EventHandler(this.DataStreamingUI_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridDevices)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.DataGridView dataGridDevices;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxDataFolder;
		private System.Windows.Forms.Button btnBrowseDataFolder;
		private System.Windows.Forms.Label label2;
		private LiveSensorData liveSensorData;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Stream;
		private System.Windows.Forms.DataGridViewCheckBoxColumn AutoStream;
		private System.Windows.Forms.DataGridViewTextBoxColumn Serial;
		private System.Windows.Forms.DataGridViewTextBoxColumn DeviceType;
		private System.Windows.Forms.DataGridViewTextBoxColumn DeviceModel;
		private System.Windows.Forms.DataGridViewTextBoxColumn Firmware;
		private System.Windows.Forms.DataGridViewTextBoxColumn Frequency;
		private System.Windows.Forms.DataGridViewTextBoxColumn Battery;
		private System.Windows.Forms.DataGridViewTextBoxColumn Operator;
		private System.Windows.Forms.DataGridViewTextBoxColumn SubjectNotes;
		private System.Windows.Forms.Label labelBluetoothError;
	}
}
