/*
 * Controls how an admin control panel window looks. It swaps button images on hover and click,
 * shows or hides the settings view, and switches the window between a compact and a full layout.
 * The conference subclass turns feature-state numbers into scenes, but only after Engage and until
 * TakeRest; each SetupState method sets images, enabled flags and tooltips, then records the new
 * state. The controller's own m_CurrentFeatureState drives the stop hover handlers and the
 * duplicate check in ChangeScene. The play handlers read the panel's m_CurrentFeatureState
 * instead, which nothing here writes. Images load from UI\Default\AdminPanel under the application
 * base directory, while Position.ini and Functions.ini come from InitWindow.UiFolder. Resizing is
 * queued on the panel's dispatcher at ApplicationIdle.
 */
using TalviVel;
using NSSModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DraveRia
{
    /// <summary>
    /// Base for the admin panel scenes; it swaps button images on hover and click according to the
    /// feature state, and resizes the panel. Subclasses decide what each feature state shows.
    /// </summary>
    public abstract class NewAdminPanelSceneController
    {
        /// <summary>
        /// The controller's record of the last scene it applied. ChangeScene compares requests
        /// against it and the stop hover handlers branch on it. The play handlers instead read the
        /// panel's own m_CurrentFeatureState, which no code in this class assigns.
        /// </summary>
        public FeatureState m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_None;
        /// <summary>
        /// The panel whose controls every handler and scene method changes. It must be assigned
        /// before any of them runs, because each one dereferences it without a null check.
        /// </summary>
        public NewAdminControlPanel m_AdminControlPanel;

        public void setCurrentFeatureState(FeatureState status)
        {
            // Writing this directly skips the scene methods. A following ChangeScene with the same
            // state number then returns early, and that state's images are never applied.
            this.m_CurrentFeatureState = status;
        }

        /// <summary>
        /// Takes the state as a plain int. The conference subclass compares it against enum members
        /// cast to int, and numbers outside its switch change nothing.
        /// </summary>
        public abstract void ChangeScene(int featureState);

        /// <summary>
        /// In the conference subclass, Engage and TakeRest decide whether ChangeScene has any
        /// effect. Each SetupState method builds exactly one scene.
        /// </summary>
        public abstract void Engage();
        public abstract void TakeRest();
        public abstract void SetupStateNone();
        public abstract void SetupStatePreparing();
        public abstract void SetupStateRunning();
        public abstract void SetupStateSuspend();
        public abstract void SetupStateStopping();

        public void imMin_MouseEnter_Scene()
        {
            // Every image is built as an absolute file URI under the application base directory,
            // not under InitWindow.UiFolder. Most buttons pair an _O image for enter, a _P image
            // for click and the bare name for leave.
            ImageSource imageSourceMin = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Min_O.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imMin.Source = imageSourceMin;
        }

        public void imMin_MouseLeave_Scene()
        {
            ImageSource imageSourceMin = new BitmapImage(
               new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Min.png",
               AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imMin.Source = imageSourceMin;
        }

        public void imMin_MouseLeftButtonDown_Scene()
        {
            ImageSource imageSourceMin = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Min_P.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imMin.Source = imageSourceMin;
            // The pressed image is set before minimizing, and nothing here puts the normal image
            // back. It stays pressed until another handler assigns imMin.Source.
            m_AdminControlPanel.WindowState = System.Windows.WindowState.Minimized;
        }

        public void imClose_MouseLeftButtonDown_Scene()
        {
            ImageSource imageSourceClose = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Exit_P.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            // This method only shows the pressed exit image; it does not close the window.
            m_AdminControlPanel.imClose.Source = imageSourceClose;
        }

        public void imClose_MouseEnter_Scene()
        {
            ImageSource imageSourceClose = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Exit_O.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imClose.Source = imageSourceClose;
        }

        public void imClose_MouseLeave_Scene()
        {
            ImageSource imageSourceClose = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Exit.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imClose.Source = imageSourceClose;
        }

        public void imPlay_MouseEnter_Scene()
        {
            // While preparing or stopping, the play image is left as it is so hover does not hide
            // the transitional look.
            if (m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Preparing
                || m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Stopping)
                return;
            // When running, the button acts as pause, so the pause image is shown; in any other
            // state the play image is shown.
            if (!(m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Running))
            {
                ImageSource imageSourcePlay = new BitmapImage(
                    new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Play_O.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
            }
            else
            {
                ImageSource imageSourcePlay = new BitmapImage(
                    new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Pause_O.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
            }
        }

        public void imPlay_MouseLeave_Scene()
        {

            // Uses the same guard and Running test as the enter handler but with the normal
            // images, so leave undoes whatever enter showed in each state.
            if (m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Preparing
                || m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Stopping)
                return;
            if (!(m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Running))
            {
                ImageSource imageSourcePlay = new BitmapImage(
                    new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Play.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
            }
            else
            {
                ImageSource imageSourcePlay = new BitmapImage(
                     new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Pause.png",
                     AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
            }
        }

        public void imPlay_MouseLeftButtonDown_Scene(FeatureState featureState)
        {
            // With no feature active, clicking play has no effect.
            if (m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_None)
                return;

            // Only Running and Suspend react. Running shows the pressed pause image and Suspend
            // the pressed play image; Init, Preparing, Stopping and other states fall through
            // unchanged.
            if (m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Running)
            {
                ImageSource imageSourcePlay = new BitmapImage(
                     new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Pause_P.png",
                     AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
                // The button is disabled until the next state change turns it back on, which
                // blocks repeated clicks while the command is in flight; DoEvents makes the
                // pressed image appear right away.
                m_AdminControlPanel.imPlay.IsEnabled = false;
                System.Windows.Forms.Application.DoEvents();
            }
            else if (m_AdminControlPanel.m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Suspend)
            {
                ImageSource imageSourcePlay = new BitmapImage(
                     new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Play_P.png",
                     AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
                // Suspend disables play the same way. In the conference controller,
                // SetupStateRunning and SetupStateSuspend assign IsEnabled again.
                m_AdminControlPanel.imPlay.IsEnabled = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void imSecondScreen_MouseEnter_Scene()
        {
            ImageSource imageSourceSecondScreen = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\SecondScreen_O.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imSecondScreen.Source = imageSourceSecondScreen;
        }

        public void imSecondScreen_MouseLeave_Scene()
        {
            ImageSource imageSourceSecondScreen = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\SecondScreen.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imSecondScreen.Source = imageSourceSecondScreen;
        }

        public void imSecondScreen_MouseLeftButtonDown_Scene()
        {
            // Clicking shows the hover image rather than a pressed one, then pumps pending window
            // messages so the change is drawn before control returns.
            ImageSource imageSourceSecondScreen = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\SecondScreen_O.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imSecondScreen.Source = imageSourceSecondScreen;

            System.Windows.Forms.Application.DoEvents();
        }

        public void imZoomInScreen_MouseEnter_Scene()
        {
            // Enter sets the plain ZoomInScreen image and leave does nothing, so after the first
            // hover the image stays as set here.
            ImageSource imageSourceZoomInScreen = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\ZoomInScreen.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imZoomInScreen.Source = imageSourceZoomInScreen;
        }

        public void imZoomInScreen_MouseLeave_Scene()
        {
        }

        public void imZoomInScreen_MouseLeftButtonDown_Scene()
        {
            // Only pumps pending window messages; the zoom action itself is not carried out in
            // this method.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Hover is ignored while the button is disabled so the disabled look is kept.
        /// </summary>
        public void imStop_MouseEnter_Scene()
        {
            if (m_AdminControlPanel.imStop.IsEnabled)
            {
                Uri uriStop;

                // This checks the controller's own state, not the panel's, so the image follows
                // the last scene that was applied. Outside Running the button acts as disconnect.
                if (m_CurrentFeatureState != FeatureState.kNSSServer_FeatureState_Running)
                {
                    m_AdminControlPanel.imStop.ToolTip = m_AdminControlPanel.imStopToolTips_Disconnect;
                    uriStop = new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Menu_disconnect.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute);
                }
                else
                {
                    m_AdminControlPanel.imStop.ToolTip = m_AdminControlPanel.imStopToolTips_Stop;
                    // While the context menu is open the pressed image stays, so hovering does not
                    // replace it.
                    if (m_AdminControlPanel.cm != null && m_AdminControlPanel.cm.IsVisible)
                    {
                        uriStop = new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Stop_Up.png",
                            AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute);
                    }
                    else
                    {
                        uriStop = new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Stop_O.png",
                        AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute);
                    }
                }

                // The URI was chosen by the branches above, and the tooltip was already switched
                // to match. The image is loaded once here.
                ImageSource imageSourceStop = new BitmapImage(uriStop);

                m_AdminControlPanel.imStop.Source = imageSourceStop;
            }
        }

        public void imStop_MouseLeave_Scene()
        {
            // Mirrors the enter handler but returns to the normal Stop image. In the disconnect
            // case both handlers set the same image and tooltip, so hover makes no visible change
            // there.
            if (m_AdminControlPanel.imStop.IsEnabled)
            {
                Uri uriStop;
                if (m_CurrentFeatureState != FeatureState.kNSSServer_FeatureState_Running)
                {
                    m_AdminControlPanel.imStop.ToolTip = m_AdminControlPanel.imStopToolTips_Disconnect;
                    uriStop = new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Menu_disconnect.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute);
                }
                else
                {
                    m_AdminControlPanel.imStop.ToolTip = m_AdminControlPanel.imStopToolTips_Stop;
                    if (m_AdminControlPanel.cm != null && m_AdminControlPanel.cm.IsVisible)
                        uriStop = new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Stop_Up.png",
                            AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute);
                    else
                    {
                        uriStop = new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Stop.png",
                        AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute);
                    }
                }

                ImageSource imageSourceStop = new BitmapImage(uriStop);

                m_AdminControlPanel.imStop.Source = imageSourceStop;
            }
        }

        public void brBase_MouseLeave_Scene()
        {
        }

        public void imSetup_MouseEnter_Scene()
        {
            // While the settings view is open the pressed setup image is kept, so hover does not
            // override it.
            if (m_AdminControlPanel.imSetup.IsEnabled && !m_AdminControlPanel.settingState)
            {
                ImageSource imageSourceSetup = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\setup_O.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imSetup.Source = imageSourceSetup;
                // Pumps pending window messages so the swapped image is drawn before the handler
                // returns.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void imSetup_MouseLeave_Scene()
        {
            // As on enter, the pressed setup image is kept while the settings view is open.
            if (m_AdminControlPanel.imSetup.IsEnabled && !m_AdminControlPanel.settingState)
            {
                ImageSource imageSourceSetup = new BitmapImage(
                    new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\setup.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imSetup.Source = imageSourceSetup;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void imSetup_MouseLeftButtonDown_EnterSetting_Scene()
        {
            // Opening settings shows the pressed setup image and swaps the preview area for the
            // settings grid and state title. This class reads settingState but never writes it, so
            // the hover handlers and SetupStateNone keep the pressed look only if the caller sets
            // it.
            ImageSource imageSourceSetup = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\setup_P.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imSetup.Source = imageSourceSetup;
            m_AdminControlPanel.gridSettings.Visibility = Visibility.Visible;
            m_AdminControlPanel.tbkStateTitle.Visibility = Visibility.Visible;
            m_AdminControlPanel.lineStateTitle.Visibility = Visibility.Visible;
            // Hidden, unlike Collapsed, keeps the preview elements' layout space, so switching
            // between the two views does not reflow the panel.
            m_AdminControlPanel.gridPreviewCanvas.Visibility = Visibility.Hidden;
            m_AdminControlPanel.tbkPreviewCanvas.Visibility = Visibility.Hidden;
            m_AdminControlPanel.imZoomInScreen.Visibility = Visibility.Hidden;
        }

        public void imSetup_MouseLeftButtonDown_LeaveSetting_Scene()
        {
            // The exact reverse of the enter-setting scene, shown with the normal setup image.
            ImageSource imageSourceSetup = new BitmapImage(
                    new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\setup.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imSetup.Source = imageSourceSetup;
            m_AdminControlPanel.gridSettings.Visibility = Visibility.Hidden;
            m_AdminControlPanel.tbkStateTitle.Visibility = Visibility.Hidden;
            m_AdminControlPanel.lineStateTitle.Visibility = Visibility.Hidden;
            m_AdminControlPanel.gridPreviewCanvas.Visibility = Visibility.Visible;
            m_AdminControlPanel.tbkPreviewCanvas.Visibility = Visibility.Visible;
            m_AdminControlPanel.imZoomInScreen.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Switches between the compact layout (true) and the full layout (false), reading close
        /// and minimize button margins from Position.ini. The fallbacks are 269/249 for compact and
        /// 748/728 for full, with a top of 15.
        /// </summary>
        public void RollingWindow(bool bToSmallWidth)
        {
            GetIniFile iniPosition = new GetIniFile(InitWindow.UiFolder + "\\Position.ini");
            // The window is limited to the work area. If the chosen width reaches that limit the
            // view box stretches to fill; otherwise content is drawn at its natural size.
            m_AdminControlPanel.MaxWidth = SystemParameters.WorkArea.Width;
            m_AdminControlPanel.MaxHeight = SystemParameters.WorkArea.Height;
            // The two layouts read different keys in the NewAdminPanel_Close and NewAdminPanel_Min
            // sections: LeftOther and TopOther for compact, Left and Top for full.
            if (bToSmallWidth)
            {
                m_AdminControlPanel.Width = m_AdminControlPanel.Background_Small_Width;
                m_AdminControlPanel.Height = m_AdminControlPanel.Background_Small_Height;
                // grBase copies the Height assigned just above, so this line has to stay after the
                // Height assignment in both branches.
                m_AdminControlPanel.grBase.Height = m_AdminControlPanel.Height;
                m_AdminControlPanel.imClose.Margin = new Thickness(iniPosition.GetIntValue("NewAdminPanel_Close", "LeftOther", 269), iniPosition.GetIntValue("NewAdminPanel_Close", "TopOther", 15), 0, 0);
                m_AdminControlPanel.imMin.Margin = new Thickness(iniPosition.GetIntValue("NewAdminPanel_Min", "LeftOther", 249), iniPosition.GetIntValue("NewAdminPanel_Min", "TopOther", 15), 0, 0);

                // For example, a work area 1366 wide with a chosen width of 1400 gives Fill, while
                // a chosen width of 1200 gives None.
                if (m_AdminControlPanel.Width >= m_AdminControlPanel.MaxWidth)
                {
                    m_AdminControlPanel.viewBox.Stretch = System.Windows.Media.Stretch.Fill;
                }
                else
                {
                    m_AdminControlPanel.viewBox.Stretch = System.Windows.Media.Stretch.None;
                }
            }
            else
            {
                m_AdminControlPanel.Width = m_AdminControlPanel.Background_Width;
                m_AdminControlPanel.Height = m_AdminControlPanel.Background_Height;
                if (m_AdminControlPanel.Width >= m_AdminControlPanel.MaxWidth)
                {
                    m_AdminControlPanel.viewBox.Stretch = System.Windows.Media.Stretch.Fill;
                }
                else
                {
                    m_AdminControlPanel.viewBox.Stretch = System.Windows.Media.Stretch.None;
                }
                m_AdminControlPanel.grBase.Height = m_AdminControlPanel.Height;
                m_AdminControlPanel.imClose.Margin = new Thickness(iniPosition.GetIntValue("NewAdminPanel_Close", "Left", 748), iniPosition.GetIntValue("NewAdminPanel_Close", "Top", 15), 0, 0);
                m_AdminControlPanel.imMin.Margin = new Thickness(iniPosition.GetIntValue("NewAdminPanel_Min", "Left", 728), iniPosition.GetIntValue("NewAdminPanel_Min", "Top", 15), 0, 0);
            }
            // Releases the ini reader once all four margin values have been read.
            iniPosition.Dispose();
        }
    }

    class NewAdminControlPanelSceneController
    {
    }

    /// <summary>
    /// Scene controller for the conference admin. m_State 0 means idle and ignores state changes; 1
    /// means engaged but not yet shown; 2 means active.
    /// </summary>
    public class NewConferenceAdmSceneController4AdmPanel : NewAdminPanelSceneController
    {
        /// <summary>
        /// Settings object from AppSetting.GetDefaultSetting. Its EnableAirView flag decides the
        /// layout in the none scene, and its ResolutionTypeChanged event is handled below.
        /// </summary>
        AppSetting m_Setting;
        int m_State;

        public NewConferenceAdmSceneController4AdmPanel(NewAdminControlPanel adminControlPanel)
        {
            m_AdminControlPanel = adminControlPanel;
            // Init is not Running, so until a scene is applied the stop hover handlers show the
            // disconnect image and tooltip.
            m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Init;
            m_Setting = AppSetting.GetDefaultSetting();
            // Idle: ChangeScene and the resolution handler do nothing until Engage is called.
            m_State = 0;
            // Subscribed once per controller; while the controller is idle the handler returns
            // immediately.
            this.m_Setting.ResolutionTypeChanged += new AppSetting.ResolutionTypeChangedEventHandler(this.m_Setting_ResolutionTypeChanged);
        }

        public override void ChangeScene(int featureState)
        {
            // On the first change after Engage the panel is reset to the none scene before the
            // requested state is applied.
            if (m_State == 0)
            {
                // An idle controller ignores every request, including None.
                return;
            }
            else if (m_State == 1)
            {
                // m_State is set to 2 before SetupStateNone runs, so this reset happens only once
                // per Engage.
                m_State = 2;
                SetupStateNone();
            }
            // A state equal to the current one is skipped, so the images are not rebuilt and the
            // layout is not rolled again.
            if ((int)m_CurrentFeatureState == featureState)
                return;
            // For example, right after Engage, ChangeScene(Running) sets m_State to 2 and runs
            // SetupStateNone, which makes the current state None. Running differs, so
            // SetupStateRunning runs. ChangeScene(None) at that point stops after the reset,
            // because None now equals the request.
            switch (featureState)
            {
                case (int)FeatureState.kNSSServer_FeatureState_None:
                // Init is drawn with the none scene, and SetupStateNone records None rather than
                // Init.
                case (int)FeatureState.kNSSServer_FeatureState_Init:
                    SetupStateNone();
                    break;

                case (int)FeatureState.kNSSServer_FeatureState_Preparing:
                    SetupStatePreparing();
                    break;

                case (int)FeatureState.kNSSServer_FeatureState_Running:
                    SetupStateRunning();
                    break;

                case (int)FeatureState.kNSSServer_FeatureState_Suspend:
                    SetupStateSuspend();
                    break;

                case (int)FeatureState.kNSSServer_FeatureState_Stopping:
                    SetupStateStopping();
                    break;

                // Any other number leaves both the scene and m_CurrentFeatureState unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// Only moves from idle, so calling it again while engaged does not reset the first-change
        /// handling.
        /// </summary>
        public override void Engage ()
        {
            if (m_State != 0)
                return;
            m_State = 1;
        }

        public override void TakeRest ()
        {
            // Back to idle: ChangeScene and the resolution handler return early again, and the
            // next Engage re-arms the first-change reset.
            m_State = 0;
        }

        public void m_Setting_ResolutionTypeChanged (object Sender, int oldValue, int newValue)
        {
            // The guards return while idle, when the panel disallows setting the resolution, and
            // when InitWindow.m_AdminPanelMode is 1.
            if (m_State == 0) {
                return;
            }
            if (!m_AdminControlPanel.isAllowSetResolution)
                return;
            if (InitWindow.m_AdminPanelMode == 1)
                return;
        }

        /// <summary>
        /// Builds the idle scene. It enables the settings controls, matches the setup image to
        /// settingState, resets play, shows stop as disconnect and records None at the end.
        /// </summary>
        public override void SetupStateNone()
        {
            // The resize is queued at ApplicationIdle so it runs after the current layout pass,
            // not in the middle of the state change.
            m_AdminControlPanel.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The full layout is restored only when AirView is enabled or settings are open.
                if (m_Setting.EnableAirView || m_AdminControlPanel.settingState)
                {
                    RollingWindow(false);
                }
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // Functions.ini supplies the key used below to look up the localized play tooltip.
            GetIniFile iniFunctions = new GetIniFile(InitWindow.UiFolder + "\\Functions.ini");

            // SetupStateRunning disables these two controls and this scene enables them again; the
            // preparing, suspend and stopping scenes leave them as they are.
            m_AdminControlPanel.cbDisplayMode.IsEnabled = true;
            m_AdminControlPanel.cbAutoAdjustResolution.IsEnabled = true;

            m_AdminControlPanel.imSetup.Visibility = Visibility.Visible;
            // The setup image follows settingState, so an open settings view keeps its pressed
            // look after the reset.
            if (m_AdminControlPanel.settingState)
            {
                ImageSource imageSourceSetup = new BitmapImage(
                new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\setup_P.png",
                AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imSetup.Source = imageSourceSetup;
            }
            else
            {
                ImageSource imageSourceSetup = new BitmapImage(
                    new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\setup.png",
                    AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imSetup.Source = imageSourceSetup;
            }

            ImageSource imageSourcePlay = new BitmapImage(
                       new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Play.png",
                       AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));


            m_AdminControlPanel.imPlay.Source = imageSourcePlay;

            ImageSource imageSourceStop;

            // Both branches enable stop with the disconnect image; only play differs by role and
            // is disabled for moderators.
            if (m_AdminControlPanel.m_Moderator)
            {
                m_AdminControlPanel.imStop.IsEnabled = true;
                imageSourceStop = new BitmapImage(
                         new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Menu_disconnect.png",
                         AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));
            }
            else
            {
                m_AdminControlPanel.imStop.IsEnabled = true;
                imageSourceStop = new BitmapImage(
                        new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Buttons\\Menu_disconnect.png",
                        AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));
            }

            m_AdminControlPanel.imStop.Source = imageSourceStop;
            // The role check just below overrides this true, so play ends up enabled for
            // non-moderators and disabled for moderators.
            m_AdminControlPanel.imPlay.IsEnabled = true;

            if (!m_AdminControlPanel.m_Moderator)
                m_AdminControlPanel.imPlay.IsEnabled = true;
            else
                m_AdminControlPanel.imPlay.IsEnabled = false;

            // The tooltip comes from GuiService using the key read from Functions.ini, with Play
            // as the last argument. SetupStateSuspend and SetupStateStopping use the same lookup,
            // while SetupStateRunning sets the literal text Pause.
            m_AdminControlPanel.imPlay.ToolTip = GuiService.GetDefaultGuiService().GetLanuageString(iniFunctions.GetStrValue("AdminControlPanel", "IMAGE_PLAY", "PLAY"), "AdminControlPanel", "Play");
            if ((InitWindow.m_AdminPanelMode == 0) && (m_AdminControlPanel.isAllowSetResolution))
            {
                if (m_Setting.ResolutionType != 0)
                {
                    int iResolution = m_Setting.ResolutionType;
                }
            }
            // This is set last so hover handlers see the previous state until the whole scene has
            // been applied.
            m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_None;
        }

        public override void SetupStatePreparing()
        {
            // Only the state changes and the images stay from the previous scene. The play hover
            // handlers return early only when the panel's own state is Preparing, not this field.
            m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Preparing;
        }

        public override void SetupStateRunning()
        {
            
            // Deferred to idle: if settings are open they are closed (with cancel) through the
            // panel's own click handler, otherwise the panel shrinks to the compact layout.
            m_AdminControlPanel.Dispatcher.BeginInvoke(new Action(()=> {
                    if (m_AdminControlPanel.settingState)
                    {
                        m_AdminControlPanel.CancelSettings = true;
                        // Passing the panel and null event arguments runs the panel's own setup
                        // click handler, so settings close by the same path a user click takes.
                        // CancelSettings is set just before the call.
                        m_AdminControlPanel.imSetup_MouseLeftButtonDown(m_AdminControlPanel, null);
                    }
                    else
                    {
                        RollingWindow(true);
                    }
            }),System.Windows.Threading.DispatcherPriority.ApplicationIdle);

            // Display mode and auto-adjust resolution are locked on both running paths, before the
            // suspend test.
            m_AdminControlPanel.cbDisplayMode.IsEnabled = false;
            m_AdminControlPanel.cbAutoAdjustResolution.IsEnabled = false;
            // Resuming from suspend only swaps the play button to pause; stop and its mode are
            // left as they were in the running scene.
            if (m_CurrentFeatureState == FeatureState.kNSSServer_FeatureState_Suspend)
            {
                m_AdminControlPanel.imPlay.ToolTip = "Pause";
                ImageSource imageSourcePlay = new BitmapImage(
                       new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Pause.png",
                       AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));
                m_AdminControlPanel.imPlay.Source = imageSourcePlay;
                m_AdminControlPanel.imPlay.IsEnabled = true;
                m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Running;
                
            }
            else //Running
            {
                // IsEnabled is set to true and then overwritten by the role check, leaving play
                // disabled for moderators. The resume path above enables play for every role.
                m_AdminControlPanel.imPlay.IsEnabled = true;
                m_AdminControlPanel.imStop.IsEnabled = true;

                if (!m_AdminControlPanel.m_Moderator)
                    m_AdminControlPanel.imPlay.IsEnabled = true;
                else
                    m_AdminControlPanel.imPlay.IsEnabled = false;

                // With a joiner selected the play button is collapsed and the pause and stop
                // images are not set, but the state still becomes Running.
                if (m_AdminControlPanel.m_SelectedJoiner != null)
                {
                    m_AdminControlPanel.imPlay.Visibility = Visibility.Collapsed;
                    m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Running;
                    // Returning here also skips the Pause tooltip and leaves imStop_Mode
                    // unchanged.
                    return;
                }

                m_AdminControlPanel.imPlay.ToolTip = "Pause";
                    // The fresh running scene uses the hover image Pause_O, while the resume path
                    // uses the plain Pause image.
                    ImageSource imageSourcePause = new BitmapImage(
                           new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Pause_O.png",
                           AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imPlay.Source = imageSourcePause;

                ImageSource imageSourceStop = new BitmapImage(
                       new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Stop.png",
                       AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

                m_AdminControlPanel.imStop.Source = imageSourceStop;
                
                m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Running;

                // imStop_Mode becomes Stop only on this full running path, not on resume or when a
                // joiner is selected.
                m_AdminControlPanel.imStop_Mode = "Stop";
            }
        }

        public override void SetupStateSuspend()
        {
            // Suspend puts the hover play image back and re-enables play after the click handler
            // disabled it. It leaves the stop button untouched.
            GetIniFile iniFunctions = new GetIniFile(InitWindow.UiFolder + "\\Functions.ini");
            m_AdminControlPanel.imPlay.ToolTip = GuiService.GetDefaultGuiService().GetLanuageString(iniFunctions.GetStrValue("AdminControlPanel", "IMAGE_PLAY", "PLAY"), "AdminControlPanel", "Play");
            ImageSource imageSourcePlay = new BitmapImage(
                       new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Play_O.png",
                       AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));


            m_AdminControlPanel.imPlay.Source = imageSourcePlay;
            m_AdminControlPanel.imPlay.IsEnabled = true;
            // With the state now Suspend, a later ChangeScene to Running takes the resume branch
            // in SetupStateRunning.
            m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Suspend;
        }

        public override void SetupStateStopping()
        {
            GetIniFile iniFunctions = new GetIniFile(InitWindow.UiFolder + "\\Functions.ini");

            ImageSource imageSourcePlay = new BitmapImage(
                       new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Play.png",
                       AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));


            // Stopping restores the normal play image and its localized tooltip. Play's IsEnabled
            // stays as the previous scene or click left it.
            m_AdminControlPanel.imPlay.Source = imageSourcePlay;
           

            m_AdminControlPanel.imPlay.ToolTip = GuiService.GetDefaultGuiService().GetLanuageString(iniFunctions.GetStrValue("AdminControlPanel", "IMAGE_PLAY", "PLAY"), "AdminControlPanel", "Play");

            // The disabled stop image is shown while stopping, which marks stop as unavailable
            // until the next state.
            ImageSource imageSourceStop = new BitmapImage(
                       new Uri(string.Format("{0}\\UI\\Default\\AdminPanel\\Playback\\Stop_D.png",
                       AppDomain.CurrentDomain.BaseDirectory), UriKind.Absolute));

            m_AdminControlPanel.imStop.Source = imageSourceStop;

            // After this, a Running request goes through the full running branch, because only
            // Suspend leads to the resume branch.
            m_CurrentFeatureState = FeatureState.kNSSServer_FeatureState_Stopping;
        }
    }
}
