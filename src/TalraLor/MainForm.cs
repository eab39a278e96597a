/*
 * Polls a USB channel on a worker thread, runs a fixed chain of readiness checks on the device
 * data it reads, and then lets the user start a download on a second thread. Both threads and the
 * UI handlers share one StepInput object, which carries the device info, messages and the factory
 * reset choice between them. The connection thread has to reach its ready path, which enables the
 * buttons, before btnExit_Click can start the download. Results are shown through set_action for
 * the status line and show_message for the message, version text and window title.
 */
using Support;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
namespace TalraLor
{
	public partial class MainForm :Form
	{
		Channel m_usb = new Channel();
		FlagProbe flag_probe = new FlagProbe();
		FileValidator file_validator = new FileValidator();
		VersionChecker ver = new VersionChecker();
		CountryUpdater update_Country = new CountryUpdater();
		DB_Country db_CountrySelected = new DB_Country();
		StepRunner step_runner = new StepRunner();
		/// <summary>
		/// Bound to the progress bar and action label in the constructor and then handed to
		/// step_runner.Advance, so the download steps can report progress on screen.
		/// </summary>
		ProgressReporter ui_relation = new ProgressReporter();
		FirmwareUpdater fw_updater = new FirmwareUpdater();
		StepInput systemData = new StepInput();
		/// <summary>
		/// Runs USB_Connection_Thread. It is a foreground thread, so MainForm_FormClosed ends the
		/// process with Environment.Exit.
		/// </summary>
		System.Threading.Thread m_thread1;
		/// <summary>
		/// Runs USB_Download_Thread. A new thread is made for each start of the download.
		/// </summary>
		System.Threading.Thread m_thread2;
		public MainForm()
		{
			InitializeComponent();
			this.MaximizeBox = false;
			// Both buttons stay disabled and the checkbox stays hidden until the connection thread
			// reaches its ready path.
			enable_ui(false,false);
			uint_ui(false,false,false,"");
			this.ui_relation.setUIRelation(this.progressBar1,this.lblAction);
			m_thread1=new System.Threading.Thread(this.USB_Connection_Thread);
			m_thread1.Start();


		}
		/// <summary>
		/// Checks every 500 ms until Con_PT returns 0. If the flag probe fails, it shows the
		/// disconnect text and keeps looping. Otherwise it leaves the loop for good, either on the
		/// first failed check (red text) or after reaching the ready state.
		/// </summary>
		public void USB_Connection_Thread()
		{
			// Turns off the cross-thread check, because this thread writes to the labels and the
			// checkbox directly.
			Control.CheckForIllegalCrossThreadCalls=false;
			while (true) {
				System.Threading.Thread.Sleep(500);
				if (this.m_usb.Con_PT()==0) {
					this.systemData.systemInfo=this.m_usb.Get_SystemInfo();
					set_action(System.Drawing.Color.SlateBlue,ReadingMessageProvider.GetText(),true);
					if (this.flag_probe.IsFlagSet()) {
						this.systemData.Read_SystemInfo(this.m_usb,this.systemData.systemInfo);
						if (!(this.file_validator.check_PT_ready(this.systemData))) {
							// The code is set only while it is still 0, so the first error
							// recorded is kept.
							if (ErrorCodeHolder.ErrorCode==0) {
								ErrorCodeHolder.ErrorCode=1;
							}
							this.m_usb.Get_LED_light_sec();
							set_action(System.Drawing.Color.Red,StringResources.Get(517),false);
							return ;
						}
						// Only isSW 0 goes through the checks. Any other value ends with the red
						// text at 642.
						if (this.systemData.isSW==0) {
							if (!(this.file_validator.is_system_PT_mode(this.systemData))) {
								if (ErrorCodeHolder.ErrorCode==0) {
									ErrorCodeHolder.ErrorCode=2;
								}
								this.m_usb.Get_LED_light_sec();
								set_action(System.Drawing.Color.Red,StringResources.Get(542),false);
								return ;
							}
							if (!(this.update_Country.check_ModelNo_Match(this.systemData,this.db_CountrySelected))) {
								this.m_usb.Get_LED_light_sec();
								set_action(System.Drawing.Color.Red,StringResources.Get(567),false);
								return ;
							}
							if (!(this.ver.check_PT_FwVersion(this.systemData))) {
								this.m_usb.Get_LED_light_sec();
								set_action(System.Drawing.Color.Red,StringResources.Get(592),false);
								return ;
							}
							if (!(this.fw_updater.check_PT_PowerPresence(this.m_usb,this.systemData,this.chbFactoryReset))) {
								this.m_usb.Get_LED_light_sec();
								set_action(System.Drawing.Color.Red,StringResources.Get(617),false);
								return ;
							}
							if (this.systemData.showFactoryReset) {
								// Visible is set through BeginInvoke on the UI thread, while
								// Checked, Enabled and Text are set directly from this thread.
								this.chbFactoryReset.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.show_factory_reset));
								this.chbFactoryReset.Checked=this.systemData.factoryReset;
								this.chbFactoryReset.Enabled=this.systemData.factoryResetEnabled;
								this.chbFactoryReset.Text=this.systemData.factoryResetText;
							}
							set_action(System.Drawing.Color.SlateBlue,ReadyMessageProvider.GetText(),false);
							show_message(System.Drawing.Color.SlateBlue,this.systemData.mainMessage,this.systemData.subMessage,this.systemData.title);
							enable_ui(true,true);
							return ;
						}
						set_action(System.Drawing.Color.Red,StringResources.Get(642),false);
						return ;
					}
					set_action(System.Drawing.Color.Red,DisconnectMessageProvider.GetText(),false);
				}
			}
		}
		/// <summary>
		/// Country update and power check run only when countrySelect is set and isSW is 0. After
		/// that, step_runner.Advance runs the download steps and check_Download_Result confirms the
		/// result.
		/// </summary>
		public void USB_Download_Thread()
		{
			if (this.systemData.countrySelect) {
				if (this.systemData.isSW==0) {
					bool updated=this.update_Country.Update_Country(this.systemData,this.db_CountrySelected);
					if (!(updated)) {
						set_action(System.Drawing.Color.Red,StringResources.Get(661),false);
						return ;
					}
					// A failed power check shows red text and stops before the download.
					if (!(this.fw_updater.check_PT_PowerPresence(this.m_usb,this.systemData,this.chbFactoryReset))) {
						set_action(System.Drawing.Color.Red,StringResources.Get(686),false);
						return ;
					}
					show_message(System.Drawing.Color.SlateBlue,this.systemData.startMessage,this.systemData.startSubMessage,this.systemData.title);
				}
			}
			if (this.step_runner.Advance(this.m_usb,this.ui_relation,this.systemData)) {
				if (!(this.file_validator.check_Download_Result(this.systemData))) {
					set_action(System.Drawing.Color.Red,StringResources.Get(711),false);
					return ;
				}
				this.fw_updater.check_PT_PowerPresence(this.m_usb,this.systemData,this.chbFactoryReset);
				show_message(System.Drawing.Color.Green,this.systemData.mainMessage,this.systemData.subMessage,this.systemData.title);
				set_action(System.Drawing.Color.Green,UpdateSucceededMessageProvider.GetText(),false);
				return ;
			}
			set_action(System.Drawing.Color.Red,UpdateFailedMessageProvider.GetText(),false);
		}
		/// <summary>
		/// This is the handler that starts the download, since btnUpdate_Click has no body.
		/// </summary>
		void btnExit_Click(object sender,System.EventArgs e)
		{
			// With isSW 0 and countrySelect set, this opens SelectForm and disables this form;
			// return_selDbForm continues from there. Otherwise the download starts right away.
			if (this.systemData.isSW==0) {
				if (this.systemData.countrySelect) {
					SelectForm selectDB=new SelectForm(this,this.db_CountrySelected);
					this.Enabled=false;
					selectDB.Show();
					return ;
				}
			}
			// Takes the checkbox value into systemData before the thread starts and then locks the
			// checkbox, so the choice cannot change during the download.
			this.systemData.factoryReset=this.chbFactoryReset.Checked;
			this.chbFactoryReset.Enabled=false;
			enable_ui(false,false);
			set_action(System.Drawing.Color.SlateBlue,ReadyMessageProvider.GetText(),true);
			show_message(System.Drawing.Color.SlateBlue,this.systemData.startMessage,this.systemData.startSubMessage,this.systemData.title);
			m_thread2=new System.Threading.Thread(new System.Threading.ThreadStart(USB_Download_Thread));
			m_thread2.Start();

		}
		/// <summary>
		/// Called back by SelectForm with the chosen country, then starts the download the same way
		/// btnExit_Click does, but without the start message.
		/// </summary>
		public void return_selDbForm(DB_Country db_country_selected)
		{
			this.systemData.factoryReset=this.chbFactoryReset.Checked;
			this.chbFactoryReset.Enabled=false;
			this.db_CountrySelected=db_country_selected;
			enable_ui(false,false);
			set_action(System.Drawing.Color.SlateBlue,ReadyMessageProvider.GetText(),true);
			m_thread2=new System.Threading.Thread(new System.Threading.ThreadStart(USB_Download_Thread));
			m_thread2.Start();

		}
		void btnUpdate_Click(object sender,System.EventArgs e)
		{
		}
		void enable_ui(bool exitEnabled,bool updateEnabled)
		{
			this.btnExit.Enabled=exitEnabled;
			this.btnUpdate.Enabled=updateEnabled;
		}
		void show_message(System.Drawing.Color color,string msg,string version,string title)
		{
			// Both of these titles are replaced by a single title before display.
			if (title==StringResources.Get(736)||title==StringResources.Get(749)) {
				title=StringResources.Get(762);
			}
			this.lblMsg.ForeColor=color;
			this.lblVersion.ForeColor=color;
			if (msg==StringResources.Get(787)||title==StringResources.Get(796)) {
				// In this branch msg must have at least four characters, or Substring throws.
				this.lblMsg.Text=string.Format(CultureInfo.CurrentCulture,StringResources.Get(805),msg.Substring(0,4));
			}
			else {
				// msg itself is used as the format string, so any braces in it are read as
				// placeholders.
				this.lblMsg.Text=string.Format(CultureInfo.CurrentCulture,msg);
			}
			this.lblVersion.Text=string.Format(CultureInfo.CurrentUICulture,version);
			this.Text=string.Format(CultureInfo.InvariantCulture,title);
		}
		void set_action(System.Drawing.Color color,string text,bool busy)
		{
			this.lblAction.ForeColor=color;
			this.lblAction.Text=text;
			// busy is passed to the logo's Enabled state, which is true while reading or starting
			// a download and false on every end state.
			this.pictureBox_logo.Enabled=busy;
		}
		void uint_ui(bool visible,bool enabled,bool isChecked,string text)
		{
			this.chbFactoryReset.Checked=isChecked;
			this.chbFactoryReset.Visible=visible;
			this.chbFactoryReset.Enabled=enabled;
			this.chbFactoryReset.Text=text;
		}
		void MainForm_FormClosed(object sender,System.Windows.Forms.FormClosedEventArgs e)
		{
			// Environment.Exit also stops the polling thread, which would otherwise keep the
			// process alive.
			this.m_usb.Get_LED_light_sec();
			Environment.Exit(0);
		}
		void show_factory_reset()
		{
			this.chbFactoryReset.Visible=this.systemData.showFactoryReset;
		}
	}
}
