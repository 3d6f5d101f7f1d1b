/*
 * Builds the admin window over the default server and the first receiver row from the command
 * line. Each image button first tells NewConferenceAdmSceneController4AdmPanel about the hover or
 * click, then calls the row's connect, play, stop or logout action. RefreshScene then copies the
 * server's FeatureStatus into m_CurrentFeatureState and the scene. The constructor reads the
 * shared AppSetting and default NSSServer, so both must exist first, as InitWindow.Main ensures.
 * Once loaded, the window opens an AirView websocket to the logged-in receiver and draws its
 * frames on the UI thread. A native job runner delivers mirror permission requests through
 * OnNewJob, and closing releases the scene, the websocket and the runner.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxroVo;
using NSSModel;

namespace DraveRia
{
    /// <summary>
    /// The admin control panel: play, stop and settings of the default server, driven by
    /// NewConferenceAdmSceneController4AdmPanel, with the AirView preview, the receiver's mirror
    /// requests, the area selection and the list of receivers.
    /// </summary>
    public partial class NewAdminControlPanel : Window, IPMJobDelegate
    {
        /// <summary>
        /// The shared settings instance; the setup toggle reads MirrorMode from it and writes the
        /// chosen mode back, which stores it in the registry.
        /// </summary>
        public AppSetting m_Setting;
        public NSSServer m_Server;
        public NSSScreenMirror m_ScreenMirror;
        public RequestMirrorPermission m_requestJob;
        /// <summary>
        /// A copy of m_Server.FeatureStatus that only RefreshScene updates, so the play handler
        /// passes the scene the state as of the last refresh.
        /// </summary>
        public FeatureState m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_None;
        public AttendeeInfoForListBox m_SelectedJoiner;
        /// <summary>
        /// Only "stop", in any case, makes the stop button open the cm menu while the feature runs;
        /// miStop_Click sets it back to "disconnect".
        /// </summary>
        public string imStop_Mode = "disconnect";
        public string imStopToolTips_Disconnect = "Disconnect";
        public string imStopToolTips_Stop = "Stop";
        /// <summary>
        /// settingState marks whether setup mode is open; CancelSettings, when true on leaving,
        /// skips saving the mode and is cleared on every leave.
        /// </summary>
        public bool settingState;
        public bool CancelSettings;
        public bool isAllowSetResolution;
        public bool m_Moderator;
        public double Background_Width = 800;
        public double Background_Height = 450;
        public double Background_Small_Width = 321;
        public double Background_Small_Height = 120;

        private NewConferenceAdmSceneController4AdmPanel m_SceneController;
        /// <summary>
        /// Null when no receiver was named on the command line; every row action below checks for
        /// that.
        /// </summary>
        private MultiCastAttendeeInfoForListBox m_DefaultRow;
        /// <summary>
        /// One assistant shared by every RequestMirrorPermission dialog this window creates.
        /// </summary>
        private PBCCommandAssistant m_CommandAssistant = new PBCCommandAssistant();
        private PMJobRunnerManaged m_JobRunner;
        private WebSocketClientAirView m_AirView;

        public NewAdminControlPanel()
        {
            InitializeComponent();
            m_Setting = AppSetting.GetDefaultSetting();
            m_Server = NSSServer.GetDefaultNSSServer();
            // Row 0 is the row Main built with the default server, so its actions act on m_Server.
            if (InitWindow.m_ServerList.Count > 0)
                m_DefaultRow = InitWindow.m_ServerList[0];
            // The cast relies on Main storing an NSSScreenMirror in each row's m_Feature; without
            // rows, a fresh mirror on the default server still gives area selection a target.
            m_ScreenMirror = m_DefaultRow != null ? (NSSScreenMirror)m_DefaultRow.NSSServerRecord.m_Feature : new NSSScreenMirror(m_Server);

            // The controller is engaged before any mouse handler is attached, so every _Scene call
            // reaches an engaged controller; Closed ends it with TakeRest.
            m_SceneController = new NewConferenceAdmSceneController4AdmPanel(this);
            m_SceneController.Engage();

            imMin.MouseEnter += (s, e) => m_SceneController.imMin_MouseEnter_Scene();
            imMin.MouseLeave += (s, e) => m_SceneController.imMin_MouseLeave_Scene();
            imMin.MouseLeftButtonDown += (s, e) => m_SceneController.imMin_MouseLeftButtonDown_Scene();
            imClose.MouseEnter += (s, e) => m_SceneController.imClose_MouseEnter_Scene();
            imClose.MouseLeave += (s, e) => m_SceneController.imClose_MouseLeave_Scene();
            // Close, play, stop, setup and zoom go to named handlers that act beyond the scene;
            // the other buttons only update the scene.
            imClose.MouseLeftButtonDown += imClose_MouseLeftButtonDown;
            imPlay.MouseEnter += (s, e) => m_SceneController.imPlay_MouseEnter_Scene();
            imPlay.MouseLeave += (s, e) => m_SceneController.imPlay_MouseLeave_Scene();
            imPlay.MouseLeftButtonDown += imPlay_MouseLeftButtonDown;
            imStop.MouseEnter += (s, e) => m_SceneController.imStop_MouseEnter_Scene();
            imStop.MouseLeave += (s, e) => m_SceneController.imStop_MouseLeave_Scene();
            imStop.MouseLeftButtonDown += imStop_MouseLeftButtonDown;
            miStop.Click += miStop_Click;
            imSetup.MouseEnter += (s, e) => m_SceneController.imSetup_MouseEnter_Scene();
            imSetup.MouseLeave += (s, e) => m_SceneController.imSetup_MouseLeave_Scene();
            imSetup.MouseLeftButtonDown += imSetup_MouseLeftButtonDown;
            imSecondScreen.MouseEnter += (s, e) => m_SceneController.imSecondScreen_MouseEnter_Scene();
            imSecondScreen.MouseLeave += (s, e) => m_SceneController.imSecondScreen_MouseLeave_Scene();
            imSecondScreen.MouseLeftButtonDown += (s, e) => m_SceneController.imSecondScreen_MouseLeftButtonDown_Scene();
            imZoomInScreen.MouseEnter += (s, e) => m_SceneController.imZoomInScreen_MouseEnter_Scene();
            imZoomInScreen.MouseLeave += (s, e) => m_SceneController.imZoomInScreen_MouseLeave_Scene();
            imZoomInScreen.MouseLeftButtonDown += imZoomInScreen_MouseLeftButtonDown;

            // One list row per command-line receiver, in the same order as m_ServerList.
            foreach (MultiCastAttendeeInfoForListBox row in InitWindow.m_ServerList)
                lbServerList.Items.Add(CreateServerRow(row));

            // The receiver asks for permission to mirror through a job.
            if (PMJobRunnerManaged.CreateJobRunnerManaged(ref m_JobRunner))
                m_JobRunner.SetJobDelegate(new PMJobDelegateManaged(this));

            // The AirView preview waits for Loaded because it needs icPreview initialised and a
            // login record.
            Loaded += NewAdminControlPanel_Loaded;
            Closed += NewAdminControlPanel_Closed;
        }

        /// <summary>
        /// Applies the server's feature state to the scene.
        /// </summary>
        public void RefreshScene()
        {
            // FeatureStatus holds a FeatureState value as an int, so the same number feeds both
            // the cached field and the scene.
            m_CurrentFeatureState = (FeatureState)m_Server.FeatureStatus;
            m_SceneController.ChangeScene(m_Server.FeatureStatus);
        }

        private void NewAdminControlPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // The preview is initialised before the websocket opens, so no frame can reach it
            // uninitialised.
            icPreview.Init();
            RefreshScene();
            BelongingsRecordManaged record = m_Server.GetCurrentLoginRecord();
            // The preview opens only when it is enabled and a login succeeded, because NSSServer
            // keeps a record only after a login returns NoError.
            if (m_Setting.EnableAirView && record != null)
            {
                m_AirView = WebSocketClientAirView.GetWebSocketClientAirView();
                m_AirView.WebSocketEventNotify += AirView_WebSocketEventNotify;
                // The receiver's name serves as the host, with the port from the settings, which
                // defaults to "8080".
                m_AirView.setUpWebsocket(record.m_Name, m_Setting.AirViewPort);
                m_AirView.connectToWebSocket();
            }
        }

        private void NewAdminControlPanel_Closed(object sender, EventArgs e)
        {
            m_SceneController.TakeRest();
            if (m_AirView != null)
            {
                // The handler is detached first, so nothing arriving during teardown posts work to
                // this closed window.
                m_AirView.WebSocketEventNotify -= AirView_WebSocketEventNotify;
                if (m_AirView.isWebSocketOpen())
                    m_AirView.disconnectFromWebSocket();
                // Pairs with GetWebSocketClientAirView in the Loaded handler.
                WebSocketClientAirView.ReleaseWebSocketClientAirView();
                m_AirView = null;
            }
            // Null when CreateJobRunnerManaged failed in the constructor.
            if (m_JobRunner != null)
                m_JobRunner.Dispose();
        }

        private void AirView_WebSocketEventNotify(object sender, WebSocketClientAirView.returnWebSocketMsg e)
        {
            // A binary message is a preview frame; a string message is checked only for the close
            // notice.
            if (e.returnResultByte != null)
            {
                // The event may arrive off the UI thread, so the frame is captured and rendered
                // through the dispatcher, each in its own MemoryStream.
                byte[] frame = e.returnResultByte;
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    MemoryStream stream = new MemoryStream(frame);
                    icPreview.Render(ref stream);
                }));
            }
            else if (e.returnResultString == "WEBSOCKET_CLOSE")
            {
                // A closed websocket resets the preview so it can draw again from a clean state.
                Dispatcher.BeginInvoke(new Action(() => icPreview.reInit()));
            }
        }

        /// <summary>
        /// Jobs other than a mirror permission request return false and are not claimed; a request
        /// builds a dialog that answers with CMD_ResponseMirrorPermission.
        /// </summary>
        public bool OnNewJob(string JobName, PMJobManaged Job)
        {
            if (JobName != NSSConstants.CMD_RequestMirrorPermission)
                return false;
            RequestMirrorPermission request = new RequestMirrorPermission(this, NSSConstants.CMD_ResponseMirrorPermission, m_CommandAssistant);
            // Holds only the latest request; a newer one replaces it.
            m_requestJob = request;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                request.Show();
                RefreshScene();
            }));
            return true;
        }

        /// <summary>
        /// The scene sees the close click before the window closes and fires Closed.
        /// </summary>
        private void imClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_SceneController.imClose_MouseLeftButtonDown_Scene();
            Close();
        }

        private void imPlay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The scene gets the state from before the play click; the refresh afterwards shows
            // the state the row's action produced.
            m_SceneController.imPlay_MouseLeftButtonDown_Scene(m_CurrentFeatureState);
            if (m_DefaultRow != null)
                m_DefaultRow.imPlay_Click();
            RefreshScene();
        }

        /// <summary>
        /// While the feature runs, stop opens cm, whose item stops it; otherwise it disconnects.
        /// </summary>
        private void imStop_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Running and Suspend both count as active, so a paused feature also offers the stop
            // menu.
            bool active = m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_Running
                || m_Server.FeatureStatus == (int)FeatureState.kNSSServer_FeatureState_Suspend;
            // With FeatureStatus 3 and imStop_Mode "Stop", the menu opens; with "disconnect"
            // nothing happens; with FeatureStatus 5, the row logs out.
            if (active && string.Equals(imStop_Mode, "stop", StringComparison.OrdinalIgnoreCase))
            {
                cm.PlacementTarget = imStop;
                cm.IsOpen = true;
            }
            else if (!active && m_DefaultRow != null)
            {
                m_DefaultRow.imLogout_Click();
                RefreshScene();
            }
        }

        private void miStop_Click(object sender, RoutedEventArgs e)
        {
            // The stop request is issued for the row, and the mode returns to "disconnect" so the
            // next stop click disconnects once the feature has stopped.
            if (m_DefaultRow != null)
                m_DefaultRow.imStop_Click();
            imStop_Mode = "disconnect";
            RefreshScene();
        }

        /// <summary>
        /// The first click loads the stored mode (0 or 1) into cbDisplayMode; the second click
        /// saves the selected index through MirrorMode, unless cancelled.
        /// </summary>
        public void imSetup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!settingState)
            {
                cbDisplayMode.SelectedIndex = m_Setting.MirrorMode;
                settingState = true;
                m_SceneController.imSetup_MouseLeftButtonDown_EnterSetting_Scene();
            }
            else
            {
                if (!CancelSettings)
                    m_Setting.MirrorMode = cbDisplayMode.SelectedIndex;
                CancelSettings = false;
                settingState = false;
                m_SceneController.imSetup_MouseLeftButtonDown_LeaveSetting_Scene();
            }
        }

        private void imZoomInScreen_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_SceneController.imZoomInScreen_MouseLeftButtonDown_Scene();
            // The area form gets the screen mirror feature and a reference to this window, which
            // hides while that form is shown.
            Form1 areaSelection = new Form1(m_ScreenMirror);
            areaSelection.InstanceRef = this;
            Hide();
            areaSelection.Show();
        }

        /// <summary>
        /// Each row shows the receiver's name, 90 units wide, followed by four buttons bound to
        /// that row's actions.
        /// </summary>
        private UIElement CreateServerRow(MultiCastAttendeeInfoForListBox row)
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(new TextBlock { Text = row.ServerName, Width = 90, VerticalAlignment = VerticalAlignment.Center });
            panel.Children.Add(CreateRowButton("Connect", row.imConnect_Click));
            panel.Children.Add(CreateRowButton("Play", row.imPlay_Click));
            panel.Children.Add(CreateRowButton("Stop", row.imStop_Click));
            panel.Children.Add(CreateRowButton("Logout", row.imLogout_Click));
            return panel;
        }

        /// <summary>
        /// Each button refreshes after its action, but RefreshScene reads the default server, so
        /// actions on other rows show up only through that server's state.
        /// </summary>
        private Button CreateRowButton(string text, Action click)
        {
            Button button = new Button { Content = text, Margin = new Thickness(2, 0, 0, 0) };
            button.Click += (s, e) =>
            {
                click();
                RefreshScene();
            };
            return button;
        }
    }
}
