/*
 * Shows the presenter bar for the default server and the first command-line receiver row. Every
 * button reports hover and click to PanelFormSceneController, which receives this form through
 * m_PanelForm and can read its public flags. Only play, stop, setup and close do more than update
 * the scene. Play and stop act through the row and then redraw the scene from the server's
 * FeatureStatus, as Loaded also does. Conference control is always off here, and AirView follows
 * the stored setting.
 */
using System.Windows;
using System.Windows.Input;
using NSSModel;

namespace DraveRia
{
    /// <summary>
    /// The presenter panel: a bar of buttons for the default server, driven by
    /// PanelFormSceneController.
    /// </summary>
    public partial class PanelForm : Window
    {
        /// <summary>
        /// The default server, which InitWindow.Main creates before this form, so the scene can
        /// read its FeatureStatus.
        /// </summary>
        public NSSServer m_Server;
        public bool isAllowConfCtrl;
        public bool isAllowAirView;
        public bool isSetup;

        private PanelFormSceneController m_SceneController;
        /// <summary>
        /// Null when no receiver was named on the command line; play and stop then only redraw the
        /// scene.
        /// </summary>
        private MultiCastAttendeeInfoForListBox m_DefaultRow;

        public PanelForm()
        {
            InitializeComponent();
            m_Server = NSSServer.GetDefaultNSSServer();
            if (InitWindow.m_ServerList.Count > 0)
                m_DefaultRow = InitWindow.m_ServerList[0];
            // This program has no conference control; AirView follows the setting.
            isAllowConfCtrl = false;
            // Read once, at construction; later changes to EnableAirView do not reach this form.
            isAllowAirView = AppSetting.GetDefaultSetting().EnableAirView;
            isSetup = false;

            // The controller is handed the form before Engage, so it can read the flags set just
            // above.
            m_SceneController = new PanelFormSceneController();
            m_SceneController.m_PanelForm = this;
            m_SceneController.Engage();

            imPlay.MouseEnter += (s, e) => m_SceneController.imPlay_MouseEnter_Scene();
            imPlay.MouseLeave += (s, e) => m_SceneController.imPlay_MouseLeave_Scene();
            imPlay.MouseLeftButtonDown += imPlay_MouseLeftButtonDown;
            imStop.MouseEnter += (s, e) => m_SceneController.imStop_MouseEnter_Scene();
            imStop.MouseLeave += (s, e) => m_SceneController.imStop_MouseLeave_Scene();
            imStop.MouseLeftButtonDown += imStop_MouseLeftButtonDown;
            imAnnotator.MouseEnter += (s, e) => m_SceneController.imAnnotator_MouseEnter_Scene();
            imAnnotator.MouseLeave += (s, e) => m_SceneController.imAnnotator_MouseLeave_Scene();
            imAnnotator.MouseLeftButtonDown += (s, e) => m_SceneController.imAnnotator_MouseLeftButtonDown_Scene();
            imConference.MouseEnter += (s, e) => m_SceneController.imConference_MouseEnter_Scene();
            imConference.MouseLeave += (s, e) => m_SceneController.imConference_MouseLeave_Scene();
            imConference.MouseLeftButtonDown += (s, e) => m_SceneController.imConference_MouseLeftButtonDown_Scene();
            imDocShare.MouseEnter += (s, e) => m_SceneController.imDocShare_MouseEnter_Scene();
            imDocShare.MouseLeave += (s, e) => m_SceneController.imDocShare_MouseLeave_Scene();
            imDocShare.MouseLeftButtonDown += (s, e) => m_SceneController.imDocShare_MouseLeftButtonDown_Scene();
            imAirView.MouseEnter += (s, e) => m_SceneController.imAirView_MouseEnter_Scene();
            imAirView.MouseLeave += (s, e) => m_SceneController.imAirView_MouseLeave_Scene();
            imAirView.MouseLeftButtonDown += (s, e) => m_SceneController.imAirView_MouseLeftButtonDown_Scene();
            imSetup.MouseEnter += (s, e) => m_SceneController.imSetup_MouseEnter_Scene();
            imSetup.MouseLeave += (s, e) => m_SceneController.imSetup_MouseLeave_Scene();
            imSetup.MouseLeftButtonDown += imSetup_MouseLeftButtonDown;
            // The right button on setup undoes what a left click on it sets.
            imSetup.MouseRightButtonDown += imSetup_MouseRightButtonDown;
            imAbout.MouseEnter += (s, e) => m_SceneController.imAbout_MouseEnter_Scene();
            imAbout.MouseLeave += (s, e) => m_SceneController.imAbout_MouseLeave_Scene();
            imAbout.MouseLeftButtonDown += (s, e) => m_SceneController.imAbout_MouseLeftButtonDown_Scene();
            imMin.MouseEnter += (s, e) => m_SceneController.imMin_MouseEnter_Scene();
            imMin.MouseLeave += (s, e) => m_SceneController.imMin_MouseLeave_Scene();
            imMin.MouseLeftButtonDown += (s, e) => m_SceneController.imMin_MouseLeftButtonDown_Scene();
            imClose.MouseEnter += (s, e) => m_SceneController.imClose_MouseEnter_Scene();
            imClose.MouseLeave += (s, e) => m_SceneController.imClose_MouseLeave_Scene();
            imClose.MouseLeftButtonDown += imClose_MouseLeftButtonDown;

            // The first scene comes from the server state once the window has loaded; Closed ends
            // the controller with TakeRest.
            Loaded += (s, e) => m_SceneController.ChangeScene(m_Server.FeatureStatus);
            Closed += (s, e) => m_SceneController.TakeRest();
        }

        private void imPlay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The scene gets the state from before the click, cast to FeatureState; the redraw
            // afterwards uses the state after the row's play action.
            m_SceneController.imPlay_MouseLeftButtonDown_Scene((FeatureState)m_Server.FeatureStatus);
            if (m_DefaultRow != null)
                m_DefaultRow.imPlay_Click();
            m_SceneController.ChangeScene(m_Server.FeatureStatus);
        }

        /// <summary>
        /// Stop always goes to the row, whatever the feature state, unlike the admin panel's stop
        /// menu.
        /// </summary>
        private void imStop_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_DefaultRow != null)
                m_DefaultRow.imStop_Click();
            m_SceneController.ChangeScene(m_Server.FeatureStatus);
        }

        /// <summary>
        /// A left click shows LeftClickMenu and marks setup as open; the right-click handler clears
        /// isSetup but leaves the menu's visibility alone.
        /// </summary>
        private void imSetup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_SceneController.imSetup_MouseLeftButtonDown_Scene();
            LeftClickMenu.Visibility = Visibility.Visible;
            isSetup = true;
        }

        private void imSetup_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_SceneController.imSetup_MouseRightButtonDown_Scene();
            isSetup = false;
        }

        /// <summary>
        /// Close shuts down the whole application rather than just this window, after the scene
        /// sees the click.
        /// </summary>
        private void imClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_SceneController.imClose_MouseLeftButtonDown_Scene();
            Application.Current.Shutdown();
        }
    }
}
