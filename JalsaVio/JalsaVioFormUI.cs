/*
 * Builds the main window's controls, lays them out and wires their event handlers, and releases
 * the component container on disposal. InitializeComponent must run before
 * InitializeAdditionalComponents, which adds controls to panel3 and m_DeviceManagerGroupBox
 * created here. Most view user controls start at one shared location, and the switching code moves
 * and shows them on demand. The simple-mode tab pages are added in a fixed order that gives them
 * indexes 0 to 4.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VelmeFen.GeneaLibrary;
using GeneaPCDriver;
using JalsaVio;
using JalsaVio.Properties;
using JalsaVio.Utility;

namespace JalsaVio
{
    partial class JalsaVioForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Children added to Controls are disposed by the base class. components only holds the
            // timer.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The pages are added in the order Device, Edit, Extract, Epoch Converter, Data Streaming.
        /// m_tabSimpleMode_Selected and SetMenuState both depend on that order, so changing it
        /// changes which view each tab opens. Every view control is added to the form itself, not
        /// to a tab page, so it overlaps the tab control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalsaVioForm));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.m_LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.m_ImagePictureBox = new System.Windows.Forms.PictureBox();
            this.m_labelConnectedDevices = new System.Windows.Forms.Label();
            this.m_ConnectedDevicesGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ConnectedGeneaDevicesPanel = new System.Windows.Forms.Panel();
            this.m_StatusUpdaterPictureBox = new System.Windows.Forms.PictureBox();
            this.m_DeviceManagerGroupBox = new System.Windows.Forms.GroupBox();
            this.m_labelBatteryStatus = new System.Windows.Forms.Label();
            this.m_labelMemoryUsed = new System.Windows.Forms.Label();
            this.m_MenuPictureBox = new System.Windows.Forms.PictureBox();
            this.m_DataAnalysisButton = new System.Windows.Forms.Button();
            this.m_DataConverterButton = new System.Windows.Forms.Button();
            this.m_DataStreamingButton = new System.Windows.Forms.Button();
            this.m_AboutButton = new System.Windows.Forms.Button();
            this.m_ExitButton = new System.Windows.Forms.Button();
            this.m_MenuPanel = new System.Windows.Forms.Panel();
            this.m_DeviceCapabilitiesButton = new System.Windows.Forms.Button();
            this.m_ConfigurationSetupButton = new System.Windows.Forms.Button();
            this.m_DataExtractorButton = new System.Windows.Forms.Button();
            this.m_MenuLabel = new System.Windows.Forms.Label();
            this.m_StatusMessagePictureBox = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_UpdateStatus = new System.Windows.Forms.Timer(this.components);
            this.m_tabSimpleMode = new System.Windows.Forms.TabControl();
            this.tabPageDevice = new System.Windows.Forms.TabPage();
            this.tabPageEdit = new System.Windows.Forms.TabPage();
            this.tabPageExtract = new System.Windows.Forms.TabPage();
            this.tabPageEpochConvert = new System.Windows.Forms.TabPage();
            this.tabPageDataStreaming = new System.Windows.Forms.TabPage();
            this.m_checkBoxAdvanced = new System.Windows.Forms.CheckBox();
            this.m_dataStreamingUI = new JalsaVio.DataStreamingUI();
            this.m_simpleEpochConverterUI = new JalsaVio.EpochConverterUI();
            this.m_simpleDeviceUI = new JalsaVio.SimpleDeviceUI();
            this.m_simpleEditUI = new JalsaVio.SimpleEditUI();
            this.m_dataExtractorUI = new JalsaVio.DataExtractorUI();
            this.m_dataAnalysisUI = new JalsaVio.DataAnalysisUI();
            this.m_deviceCapabilitiesUI = new JalsaVio.DeviceCapabilitiesUI();
            this.m_configurationSetupUI = new JalsaVio.ConfigurationSetupUI();
            this.m_dataConverterUI = new JalsaVio.DataConverterUI();
            ((System.ComponentModel.ISupportInitialize)(this.m_LogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImagePictureBox)).BeginInit();
            this.m_ConnectedDevicesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusUpdaterPictureBox)).BeginInit();
            this.m_DeviceManagerGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MenuPictureBox)).BeginInit();
            this.m_MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusMessagePictureBox)).BeginInit();
            this.m_tabSimpleMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LogoPictureBox
            // 
            this.m_LogoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_LogoPictureBox.Image")));
            this.m_LogoPictureBox.Location = new System.Drawing.Point(13, 33);
            this.m_LogoPictureBox.Name = "m_LogoPictureBox";
            this.m_LogoPictureBox.Size = new System.Drawing.Size(210, 31);
            this.m_LogoPictureBox.TabIndex = 132;
            this.m_LogoPictureBox.TabStop = false;
            // 
            // m_ImagePictureBox
            // 
            this.m_ImagePictureBox.Location = new System.Drawing.Point(229, 6);
            this.m_ImagePictureBox.Name = "m_ImagePictureBox";
            this.m_ImagePictureBox.Size = new System.Drawing.Size(498, 91);
            this.m_ImagePictureBox.TabIndex = 1;
            this.m_ImagePictureBox.TabStop = false;
            // 
            // m_labelConnectedDevices
            // 
            this.m_labelConnectedDevices.AutoSize = true;
            this.m_labelConnectedDevices.BackColor = Color.FromArgb(138, 138, 138);
            this.m_labelConnectedDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelConnectedDevices.Location = new System.Drawing.Point(415, 13);
            this.m_labelConnectedDevices.Name = "m_labelConnectedDevices";
            this.m_labelConnectedDevices.Size = new System.Drawing.Size(0, 13);
            this.m_labelConnectedDevices.TabIndex = 147;
            // 
            // m_ConnectedDevicesGroupBox
            // 
            this.m_ConnectedDevicesGroupBox.BackColor = Color.FromArgb(138, 138, 138);
            this.m_ConnectedDevicesGroupBox.Controls.Add(this.m_ConnectedGeneaDevicesPanel);
            this.m_ConnectedDevicesGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ConnectedDevicesGroupBox.ForeColor = System.Drawing.Color.Black;
            this.m_ConnectedDevicesGroupBox.Location = new System.Drawing.Point(241, 14);
            this.m_ConnectedDevicesGroupBox.Name = "m_ConnectedDevicesGroupBox";
            this.m_ConnectedDevicesGroupBox.Size = new System.Drawing.Size(473, 72);
            this.m_ConnectedDevicesGroupBox.TabIndex = 600;
            this.m_ConnectedDevicesGroupBox.TabStop = false;
            this.m_ConnectedDevicesGroupBox.Text = "Connected Devices";
            // 
            // m_ConnectedGeneaDevicesPanel
            // 
            this.m_ConnectedGeneaDevicesPanel.AutoScroll = true;
            this.m_ConnectedGeneaDevicesPanel.BackColor = Color.FromArgb(138, 138, 138);
            this.m_ConnectedGeneaDevicesPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ConnectedGeneaDevicesPanel.ForeColor = System.Drawing.Color.Black;
            this.m_ConnectedGeneaDevicesPanel.Location = new System.Drawing.Point(7, 15);
            this.m_ConnectedGeneaDevicesPanel.Name = "m_ConnectedGeneaDevicesPanel";
            this.m_ConnectedGeneaDevicesPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_ConnectedGeneaDevicesPanel.Size = new System.Drawing.Size(459, 53);
            this.m_ConnectedGeneaDevicesPanel.TabIndex = 1;
            this.m_ConnectedGeneaDevicesPanel.TabStop = true;
            // 
            // m_StatusUpdaterPictureBox
            // 
            this.m_StatusUpdaterPictureBox.Location = new System.Drawing.Point(732, 6);
            this.m_StatusUpdaterPictureBox.Name = "m_StatusUpdaterPictureBox";
            this.m_StatusUpdaterPictureBox.Size = new System.Drawing.Size(283, 91);
            this.m_StatusUpdaterPictureBox.TabIndex = 149;
            this.m_StatusUpdaterPictureBox.TabStop = false;
            // 
            // m_DeviceManagerGroupBox
            // 
            this.m_DeviceManagerGroupBox.BackColor = Color.FromArgb(138, 138, 138);
            this.m_DeviceManagerGroupBox.Controls.Add(this.m_labelBatteryStatus);
            this.m_DeviceManagerGroupBox.Controls.Add(this.m_labelMemoryUsed);
            this.m_DeviceManagerGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceManagerGroupBox.ForeColor = System.Drawing.Color.Black;
            this.m_DeviceManagerGroupBox.Location = new System.Drawing.Point(743, 14);
            this.m_DeviceManagerGroupBox.Name = "m_DeviceManagerGroupBox";
            this.m_DeviceManagerGroupBox.Size = new System.Drawing.Size(257, 74);
            this.m_DeviceManagerGroupBox.TabIndex = 150;
            this.m_DeviceManagerGroupBox.TabStop = false;
            this.m_DeviceManagerGroupBox.Text = "Status Updater";
            // 
            // m_labelBatteryStatus
            // 
            this.m_labelBatteryStatus.AutoSize = true;
            this.m_labelBatteryStatus.BackColor = Color.FromArgb(138, 138, 138);
            this.m_labelBatteryStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelBatteryStatus.ForeColor = System.Drawing.Color.Black;
            this.m_labelBatteryStatus.Location = new System.Drawing.Point(13, 20);
            this.m_labelBatteryStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelBatteryStatus.Name = "m_labelBatteryStatus";
            this.m_labelBatteryStatus.Size = new System.Drawing.Size(81, 13);
            this.m_labelBatteryStatus.TabIndex = 50;
            this.m_labelBatteryStatus.Text = "Battery Status:";
            // 
            // m_labelMemoryUsed
            // 
            this.m_labelMemoryUsed.AutoSize = true;
            this.m_labelMemoryUsed.BackColor = Color.FromArgb(138, 138, 138);
            this.m_labelMemoryUsed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelMemoryUsed.ForeColor = System.Drawing.Color.Black;
            this.m_labelMemoryUsed.Location = new System.Drawing.Point(13, 47);
            this.m_labelMemoryUsed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.m_labelMemoryUsed.Name = "m_labelMemoryUsed";
            this.m_labelMemoryUsed.Size = new System.Drawing.Size(76, 13);
            this.m_labelMemoryUsed.TabIndex = 61;
            this.m_labelMemoryUsed.Text = "Memory Used:";
            // 
            // m_MenuPictureBox
            // 
            this.m_MenuPictureBox.Location = new System.Drawing.Point(7, 100);
            this.m_MenuPictureBox.Name = "m_MenuPictureBox";
            this.m_MenuPictureBox.Size = new System.Drawing.Size(160, 435);
            this.m_MenuPictureBox.TabIndex = 25;
            this.m_MenuPictureBox.TabStop = false;
            // 
            // m_DataAnalysisButton
            // 
            this.m_DataAnalysisButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataAnalysisButton.FlatAppearance.BorderSize = 0;
            this.m_DataAnalysisButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_DataAnalysisButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataAnalysisButton.ForeColor = System.Drawing.Color.White;
            this.m_DataAnalysisButton.Location = new System.Drawing.Point(7, 221);
            this.m_DataAnalysisButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DataAnalysisButton.Name = "m_DataAnalysisButton";
            this.m_DataAnalysisButton.Size = new System.Drawing.Size(130, 30);
            this.m_DataAnalysisButton.TabIndex = 8;
            this.m_DataAnalysisButton.Text = "Data Analysis";
            this.m_DataAnalysisButton.UseVisualStyleBackColor = false;
            this.m_DataAnalysisButton.Click += new System.EventHandler(this.DataAnalysisButton_Click);
            // 
            // m_DataConverterButton
            // 
            this.m_DataConverterButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataConverterButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_DataConverterButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataConverterButton.ForeColor = System.Drawing.Color.White;
            this.m_DataConverterButton.Location = new System.Drawing.Point(7, 176);
            this.m_DataConverterButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DataConverterButton.Name = "m_DataConverterButton";
            this.m_DataConverterButton.Size = new System.Drawing.Size(130, 30);
            this.m_DataConverterButton.TabIndex = 7;
            this.m_DataConverterButton.Text = "Data Converter";
            this.m_DataConverterButton.UseVisualStyleBackColor = false;
            this.m_DataConverterButton.Click += new System.EventHandler(this.DataConverterButton_Click);
            // 
            // m_DataStreamingButton
            // 
            this.m_DataStreamingButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataStreamingButton.FlatAppearance.BorderSize = 0;
            this.m_DataStreamingButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_DataStreamingButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataStreamingButton.ForeColor = System.Drawing.Color.White;
            this.m_DataStreamingButton.Location = new System.Drawing.Point(7, 266);
            this.m_DataStreamingButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DataStreamingButton.Name = "m_DataStreamingButton";
            this.m_DataStreamingButton.Size = new System.Drawing.Size(130, 30);
            this.m_DataStreamingButton.TabIndex = 9;
            this.m_DataStreamingButton.Text = "Data Streaming";
            this.m_DataStreamingButton.UseVisualStyleBackColor = false;
            this.m_DataStreamingButton.Click += new System.EventHandler(this.DataStreamingButton_Click);
            // 
            // m_AboutButton
            // 
            this.m_AboutButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_AboutButton.FlatAppearance.BorderSize = 0;
            this.m_AboutButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_AboutButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_AboutButton.ForeColor = System.Drawing.Color.White;
            this.m_AboutButton.Location = new System.Drawing.Point(7, 311);
            this.m_AboutButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_AboutButton.Name = "m_AboutButton";
            this.m_AboutButton.Size = new System.Drawing.Size(130, 30);
            this.m_AboutButton.TabIndex = 10;
            this.m_AboutButton.Text = "About";
            this.m_AboutButton.UseVisualStyleBackColor = false;
            this.m_AboutButton.Click += new System.EventHandler(this.AboutButton_Click);
            // 
            // m_ExitButton
            // 
            this.m_ExitButton.BackColor = Color.Purple;
            this.m_ExitButton.FlatAppearance.BorderSize = 0;
            this.m_ExitButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_ExitButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ExitButton.ForeColor = System.Drawing.Color.White;
            this.m_ExitButton.Location = new System.Drawing.Point(7, 371);
            this.m_ExitButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_ExitButton.Name = "m_ExitButton";
            this.m_ExitButton.Size = new System.Drawing.Size(130, 30);
            this.m_ExitButton.TabIndex = 11;
            this.m_ExitButton.Text = "Exit";
            this.m_ExitButton.UseVisualStyleBackColor = false;
            this.m_ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // m_MenuPanel
            // 
            this.m_MenuPanel.BackColor = Color.FromArgb(138, 138, 138);
            this.m_MenuPanel.Controls.Add(this.m_DeviceCapabilitiesButton);
            this.m_MenuPanel.Controls.Add(this.m_ConfigurationSetupButton);
            this.m_MenuPanel.Controls.Add(this.m_DataExtractorButton);
            this.m_MenuPanel.Controls.Add(this.m_MenuLabel);
            this.m_MenuPanel.Controls.Add(this.m_ExitButton);
            this.m_MenuPanel.Controls.Add(this.m_AboutButton);
            this.m_MenuPanel.Controls.Add(this.m_DataAnalysisButton);
            this.m_MenuPanel.Controls.Add(this.m_DataConverterButton);
            this.m_MenuPanel.Controls.Add(this.m_DataStreamingButton);
            this.m_MenuPanel.Location = new System.Drawing.Point(14, 110);
            this.m_MenuPanel.Name = "m_MenuPanel";
            this.m_MenuPanel.Size = new System.Drawing.Size(146, 421);
            this.m_MenuPanel.TabIndex = 0;
            this.m_MenuPanel.TabStop = true;
            // 
            // m_DeviceCapabilitiesButton
            // 
            this.m_DeviceCapabilitiesButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DeviceCapabilitiesButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_DeviceCapabilitiesButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DeviceCapabilitiesButton.ForeColor = System.Drawing.Color.White;
            this.m_DeviceCapabilitiesButton.Location = new System.Drawing.Point(7, 41);
            this.m_DeviceCapabilitiesButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DeviceCapabilitiesButton.Name = "m_DeviceCapabilitiesButton";
            this.m_DeviceCapabilitiesButton.Size = new System.Drawing.Size(130, 30);
            this.m_DeviceCapabilitiesButton.TabIndex = 4;
            this.m_DeviceCapabilitiesButton.Text = "Device";
            this.m_DeviceCapabilitiesButton.UseVisualStyleBackColor = false;
            this.m_DeviceCapabilitiesButton.Click += new System.EventHandler(this.DeviceCapabilitiesButton_Click);
            // 
            // m_ConfigurationSetupButton
            // 
            this.m_ConfigurationSetupButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_ConfigurationSetupButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_ConfigurationSetupButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ConfigurationSetupButton.ForeColor = System.Drawing.Color.White;
            this.m_ConfigurationSetupButton.Location = new System.Drawing.Point(7, 86);
            this.m_ConfigurationSetupButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_ConfigurationSetupButton.Name = "m_ConfigurationSetupButton";
            this.m_ConfigurationSetupButton.Size = new System.Drawing.Size(130, 30);
            this.m_ConfigurationSetupButton.TabIndex = 5;
            this.m_ConfigurationSetupButton.Text = "Config. Setup";
            this.m_ConfigurationSetupButton.UseVisualStyleBackColor = false;
            this.m_ConfigurationSetupButton.Click += new System.EventHandler(this.ConfigurationSetupButton_Click);
            // 
            // m_DataExtractorButton
            // 
            this.m_DataExtractorButton.BackColor = Color.FromArgb(0, 90, 180);
            this.m_DataExtractorButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_DataExtractorButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DataExtractorButton.ForeColor = System.Drawing.Color.White;
            this.m_DataExtractorButton.Location = new System.Drawing.Point(7, 131);
            this.m_DataExtractorButton.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_DataExtractorButton.Name = "m_DataExtractorButton";
            this.m_DataExtractorButton.Size = new System.Drawing.Size(130, 30);
            this.m_DataExtractorButton.TabIndex = 6;
            this.m_DataExtractorButton.Text = "Data Extractor";
            this.m_DataExtractorButton.UseVisualStyleBackColor = false;
            this.m_DataExtractorButton.Click += new System.EventHandler(this.DataExtractorButton_Click);
            // 
            // m_MenuLabel
            // 
            this.m_MenuLabel.AutoSize = true;
            this.m_MenuLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MenuLabel.ForeColor = System.Drawing.Color.White;
            this.m_MenuLabel.Location = new System.Drawing.Point(50, 11);
            this.m_MenuLabel.Name = "m_MenuLabel";
            this.m_MenuLabel.Size = new System.Drawing.Size(48, 18);
            this.m_MenuLabel.TabIndex = 0;
            this.m_MenuLabel.Text = "Menu";
            // 
            // m_StatusMessagePictureBox
            // 
            this.m_StatusMessagePictureBox.Location = new System.Drawing.Point(7, 537);
            this.m_StatusMessagePictureBox.Name = "m_StatusMessagePictureBox";
            this.m_StatusMessagePictureBox.Size = new System.Drawing.Size(888, 34);
            this.m_StatusMessagePictureBox.TabIndex = 162;
            this.m_StatusMessagePictureBox.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(138, 138, 138);
            this.panel3.Location = new System.Drawing.Point(26, 543);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(859, 22);
            this.panel3.TabIndex = 163;
            // 
            // m_UpdateStatus
            // 
            this.m_UpdateStatus.Enabled = true;
            this.m_UpdateStatus.Interval = 5000;
            this.m_UpdateStatus.Tick += new System.EventHandler(this.m_UpdateStatus_Tick);
            // 
            // m_tabSimpleMode
            // 
            this.m_tabSimpleMode.Controls.Add(this.tabPageDevice);
            this.m_tabSimpleMode.Controls.Add(this.tabPageEdit);
            this.m_tabSimpleMode.Controls.Add(this.tabPageExtract);
            this.m_tabSimpleMode.Controls.Add(this.tabPageEpochConvert);
            this.m_tabSimpleMode.Controls.Add(this.tabPageDataStreaming);
            this.m_tabSimpleMode.ItemSize = new System.Drawing.Size(58, 24);
            this.m_tabSimpleMode.Location = new System.Drawing.Point(13, 104);
            this.m_tabSimpleMode.Margin = new System.Windows.Forms.Padding(0);
            this.m_tabSimpleMode.Multiline = true;
            this.m_tabSimpleMode.Name = "m_tabSimpleMode";
            this.m_tabSimpleMode.SelectedIndex = 0;
            this.m_tabSimpleMode.Size = new System.Drawing.Size(994, 432);
            this.m_tabSimpleMode.TabIndex = 601;
            this.m_tabSimpleMode.Selected += new System.Windows.Forms.TabControlEventHandler(this.m_tabSimpleMode_Selected);
            // 
            // tabPageDevice
            // 
            this.tabPageDevice.BackColor = Color.FromArgb(57, 57, 57);
            this.tabPageDevice.Location = new System.Drawing.Point(4, 28);
            this.tabPageDevice.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageDevice.Name = "tabPageDevice";
            this.tabPageDevice.Size = new System.Drawing.Size(986, 400);
            this.tabPageDevice.TabIndex = 0;
            this.tabPageDevice.Text = "Erase and Configure";
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.BackColor = Color.FromArgb(57, 57, 57);
            this.tabPageEdit.Location = new System.Drawing.Point(4, 28);
            this.tabPageEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Size = new System.Drawing.Size(986, 400);
            this.tabPageEdit.TabIndex = 1;
            this.tabPageEdit.Text = "Edit Defaults";
            // 
            // tabPageExtract
            // 
            this.tabPageExtract.BackColor = Color.FromArgb(57, 57, 57);
            this.tabPageExtract.Location = new System.Drawing.Point(4, 28);
            this.tabPageExtract.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageExtract.Name = "tabPageExtract";
            this.tabPageExtract.Size = new System.Drawing.Size(986, 400);
            this.tabPageExtract.TabIndex = 2;
            this.tabPageExtract.Text = "Data Extractor";
            // 
            // tabPageEpochConvert
            // 
            this.tabPageEpochConvert.BackColor = Color.FromArgb(57, 57, 57);
            this.tabPageEpochConvert.Location = new System.Drawing.Point(4, 28);
            this.tabPageEpochConvert.Name = "tabPageEpochConvert";
            this.tabPageEpochConvert.Size = new System.Drawing.Size(986, 400);
            this.tabPageEpochConvert.TabIndex = 3;
            this.tabPageEpochConvert.Text = "Epoch Converter"; 
            // 
            // tabPageDataStreaming
            // 
            this.tabPageDataStreaming.BackColor = Color.FromArgb(57, 57, 57);
            this.tabPageDataStreaming.Location = new System.Drawing.Point(4, 28);
            this.tabPageDataStreaming.Name = "tabPageDataStreaming";
            this.tabPageDataStreaming.Size = new System.Drawing.Size(986, 400);
            this.tabPageDataStreaming.TabIndex = 4;
            this.tabPageDataStreaming.Text = "Data Streaming";
            // 
            // m_checkBoxAdvanced
            // 
            this.m_checkBoxAdvanced.AutoSize = true;
            this.m_checkBoxAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.m_checkBoxAdvanced.ForeColor = System.Drawing.Color.White;
            this.m_checkBoxAdvanced.Location = new System.Drawing.Point(907, 545);
            this.m_checkBoxAdvanced.Name = "m_checkBoxAdvanced";
            this.m_checkBoxAdvanced.Size = new System.Drawing.Size(103, 17);
            this.m_checkBoxAdvanced.TabIndex = 604;
            this.m_checkBoxAdvanced.Text = "Advanced Mode";
            this.m_checkBoxAdvanced.UseVisualStyleBackColor = false;
            this.m_checkBoxAdvanced.Click += new System.EventHandler(this.m_checkBoxAdvanced_Click);
            // 
            // m_dataStreamingUI
            // 
            this.m_dataStreamingUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_dataStreamingUI.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_dataStreamingUI.ForeColor = System.Drawing.Color.White;
            this.m_dataStreamingUI.Location = new System.Drawing.Point(170, 100);
            this.m_dataStreamingUI.Name = "m_dataStreamingUI";
            this.m_dataStreamingUI.Size = new System.Drawing.Size(840, 400);
            this.m_dataStreamingUI.TabIndex = 608;
            // 
            // m_simpleEpochConverterUI
            // 
            this.m_simpleEpochConverterUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_simpleEpochConverterUI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_simpleEpochConverterUI.Location = new System.Drawing.Point(170, 100);
            this.m_simpleEpochConverterUI.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleEpochConverterUI.Name = "m_simpleEpochConverterUI";
            this.m_simpleEpochConverterUI.Size = new System.Drawing.Size(840, 400);
            this.m_simpleEpochConverterUI.TabIndex = 607;
            // 
            // m_simpleDeviceUI
            // 
            this.m_simpleDeviceUI.AutoSize = true;
            this.m_simpleDeviceUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_simpleDeviceUI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_simpleDeviceUI.Location = new System.Drawing.Point(170, 100);
            this.m_simpleDeviceUI.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleDeviceUI.Name = "m_simpleDeviceUI";
            this.m_simpleDeviceUI.Size = new System.Drawing.Size(845, 400);
            this.m_simpleDeviceUI.TabIndex = 603;
            // 
            // m_simpleEditUI
            // 
            this.m_simpleEditUI.AutoSize = true;
            this.m_simpleEditUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_simpleEditUI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_simpleEditUI.Location = new System.Drawing.Point(170, 100);
            this.m_simpleEditUI.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleEditUI.Name = "m_simpleEditUI";
            this.m_simpleEditUI.Size = new System.Drawing.Size(870, 400);
            this.m_simpleEditUI.TabIndex = 605;
            // 
            // m_dataExtractorUI
            // 
            this.m_dataExtractorUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_dataExtractorUI.BodyLocation = null;
            this.m_dataExtractorUI.Location = new System.Drawing.Point(170, 100);
            this.m_dataExtractorUI.Name = "m_dataExtractorUI";
            this.m_dataExtractorUI.SelectedDeviceId = null;
            this.m_dataExtractorUI.Size = new System.Drawing.Size(844, 400);
            this.m_dataExtractorUI.SubjectCode = null;
            this.m_dataExtractorUI.TabIndex = 0;
            // 
            // m_dataAnalysisUI
            // 
            this.m_dataAnalysisUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_dataAnalysisUI.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dataAnalysisUI.Location = new System.Drawing.Point(170, 100);
            this.m_dataAnalysisUI.Name = "m_dataAnalysisUI";
            this.m_dataAnalysisUI.Size = new System.Drawing.Size(844, 435);
            this.m_dataAnalysisUI.TabIndex = 4;
            // 
            // m_deviceCapabilitiesUI
            // 
            this.m_deviceCapabilitiesUI.BackColor = Color.FromArgb(138, 138, 138);
            this.m_deviceCapabilitiesUI.Location = new System.Drawing.Point(170, 100);
            this.m_deviceCapabilitiesUI.Name = "m_deviceCapabilitiesUI";
            this.m_deviceCapabilitiesUI.SelectedDeviceId = null;
            this.m_deviceCapabilitiesUI.Size = new System.Drawing.Size(840, 435);
            this.m_deviceCapabilitiesUI.TabIndex = 0;
            // 
            // m_configurationSetupUI
            // 
            this.m_configurationSetupUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_configurationSetupUI.ConnectedDevices = ((System.Collections.Generic.List<string>)(resources.GetObject("m_configurationSetupUI.ConnectedDevices")));
            this.m_configurationSetupUI.DevicesConnected = new string[10];
            this.m_configurationSetupUI.Location = new System.Drawing.Point(159, 100);
            this.m_configurationSetupUI.Name = "m_configurationSetupUI";
            this.m_configurationSetupUI.SelectedDevice = null;
            this.m_configurationSetupUI.Size = new System.Drawing.Size(840, 435);
            this.m_configurationSetupUI.TabIndex = 137;
            // 
            // m_dataConverterUI
            // 
            this.m_dataConverterUI.BackColor = Color.FromArgb(57, 57, 57);
            this.m_dataConverterUI.Location = new System.Drawing.Point(0, 0);
            this.m_dataConverterUI.Name = "m_dataConverterUI";
            this.m_dataConverterUI.Size = new System.Drawing.Size(840, 435);
            this.m_dataConverterUI.TabIndex = 606;
            // 
            // JalsaVioForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(57, 57, 57);
            this.ClientSize = new System.Drawing.Size(1018, 572);
            this.Controls.Add(this.m_dataStreamingUI);
            this.Controls.Add(this.m_simpleEpochConverterUI);
            this.Controls.Add(this.m_simpleDeviceUI);
            this.Controls.Add(this.m_simpleEditUI);
            this.Controls.Add(this.m_checkBoxAdvanced);
            this.Controls.Add(this.m_dataExtractorUI);
            this.Controls.Add(this.m_dataAnalysisUI);
            this.Controls.Add(this.m_MenuPanel);
            this.Controls.Add(this.m_DeviceManagerGroupBox);
            this.Controls.Add(this.m_StatusUpdaterPictureBox);
            this.Controls.Add(this.m_ConnectedDevicesGroupBox);
            this.Controls.Add(this.m_labelConnectedDevices);
            this.Controls.Add(this.m_ImagePictureBox);
            this.Controls.Add(this.m_LogoPictureBox);
            this.Controls.Add(this.m_deviceCapabilitiesUI);
            this.Controls.Add(this.m_configurationSetupUI);
            this.Controls.Add(this.m_dataConverterUI);
            this.Controls.Add(this.m_MenuPictureBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.m_StatusMessagePictureBox);
            this.Controls.Add(this.m_tabSimpleMode);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.MaximizeBox = false;
            this.Name = "JalsaVioForm";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VelmeFen PC Software";
 
            this.Activated += new System.EventHandler(this.JalsaVioForm_Activated);
            this.Deactivate += new System.EventHandler(this.JalsaVioForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JalsaVioForm_FormClosing);
            this.Load += new System.EventHandler(this.JalsaVioForm_Load);
            this.Resize += new System.EventHandler(this.JalsaVioForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_LogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ImagePictureBox)).EndInit();
            this.m_ConnectedDevicesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusUpdaterPictureBox)).EndInit();
            this.m_DeviceManagerGroupBox.ResumeLayout(false);
            this.m_DeviceManagerGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_MenuPictureBox)).EndInit();
            this.m_MenuPanel.ResumeLayout(false);
            this.m_MenuPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusMessagePictureBox)).EndInit();
            this.m_tabSimpleMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region DataMembers

        private SaveFileDialog saveFileDialog1;
        private PictureBox m_LogoPictureBox;
        private DataAnalysisUI m_dataAnalysisUI;
        private DataConverterUI m_dataConverterUI;
        private DataExtractorUI m_dataExtractorUI;
        private ConfigurationSetupUI m_configurationSetupUI;
        private DeviceCapabilitiesUI m_deviceCapabilitiesUI;
        /// <summary>
        /// These controls are static but are created per instance in
        /// InitializeAdditionalComponents, so a second form instance would take them over.
        /// </summary>
        public static StatusStrip statusStrip1;
        /// <summary>
        /// SetStatusString writes to this static label, so status text can be set without a form
        /// reference.
        /// </summary>
        public static ToolStripStatusLabel m_StatusMessageLabelToolStrip;
        private PictureBox m_ImagePictureBox;
        private Label m_labelConnectedDevices;
        private GroupBox m_ConnectedDevicesGroupBox;
        private Panel m_ConnectedGeneaDevicesPanel;
        private PictureBox m_StatusUpdaterPictureBox;
        public static Label m_BatteryStatusLabel;
        public static Label m_MemoryStatusLabel;
        private GroupBox m_DeviceManagerGroupBox;
        private Label m_labelBatteryStatus;
        public static System.Windows.Forms.ProgressBar m_MemoryStatusProgressBar;
        private Label m_labelMemoryUsed;
        public static System.Windows.Forms.ProgressBar m_BatteryStatusProgressBar;
        private PictureBox m_MenuPictureBox;
        private Button m_DataAnalysisButton;
        private Button m_DataConverterButton;
        private Button m_AboutButton;
        private Button m_ExitButton;
        private Panel m_MenuPanel;
        private PictureBox m_StatusMessagePictureBox;
        private Panel panel3;
        private Label m_MenuLabel;
        /// <summary>
        /// A 5 second poll for battery and memory updates.
        /// </summary>
        public System.Windows.Forms.Timer m_UpdateStatus;
        /// <summary>
        /// In simple mode, PositionActivePanel centres the active view on this control's selected
        /// page.
        /// </summary>
        private TabControl m_tabSimpleMode;
        private TabPage tabPageDevice;
        private TabPage tabPageEdit;
        private TabPage tabPageExtract;
        private SimpleDeviceUI m_simpleDeviceUI;
        private CheckBox m_checkBoxAdvanced;
        private SimpleEditUI m_simpleEditUI;
        private Button m_DataExtractorButton;
        private Button m_ConfigurationSetupButton;
        private Button m_DeviceCapabilitiesButton;

        private EpochConverterUI m_simpleEpochConverterUI;
        private TabPage tabPageEpochConvert;

        private DataStreamingUI m_dataStreamingUI;
        private TabPage tabPageDataStreaming;
        private Button m_DataStreamingButton;

        #endregion DataMembers

    }
}
