/*
 * Swaps the pictures on a PanelForm's image buttons as the mouse enters, leaves or presses them,
 * loading each PNG from the UI folder under the application base directory. Each image method
 * builds an absolute Uri, wraps it in a BitmapImage and assigns it to that control's Source. For
 * the same button, enter loads the "_O" file, leave loads the plain file, a left press loads the
 * "_P" file and the disable scenes load the "_D" file. The play button picks Pause or Play
 * pictures from the server's feature state. A derived controller redraws the panel on ChangeScene
 * only between Engage and TakeRest.
 */
namespace DraveRia
{
    /// <summary>
    /// Base for scene controllers that act on one PanelForm; every method reads or writes members
    /// of m_PanelForm, so it must be assigned before any scene method runs.
    /// </summary>
    public abstract class PanelSceneController
    {
        /// <summary>
        /// Form whose image controls, flags and server state all the scene methods use; it is a
        /// public field and nothing in this class assigns it.
        /// </summary>
        public PanelForm m_PanelForm;

        /// <summary>
        /// Hover picture for the play button; its choice depends on the server's current
        /// FeatureStatus, read as an int.
        /// </summary>
        public void imPlay_MouseEnter_Scene()
        {
            // When no feature runs or the feature has completed, the picture is left as it is, so
            // hovering changes nothing in those states.
            if(m_PanelForm.m_Server.FeatureStatus == (int)(NSSModel.FeatureState.kNSSServer_FeatureState_Completed)
                || m_PanelForm.m_Server.FeatureStatus ==(int)(NSSModel.FeatureState.kNSSServer_FeatureState_None))
                return;

            System.Windows.Media.ImageSource image;
            // Running loads Pause_O and any other state, such as Suspend, loads Play_O. This
            // mirrors the press scene, which uses the same Running and Suspend split.
            if (m_PanelForm.m_Server.FeatureStatus == (int)(NSSModel.FeatureState.kNSSServer_FeatureState_Running))
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Pause_O.png", System.UriKind.Absolute));
                m_PanelForm.imPlay.Source = image;
            }
            else
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Play_O.png", System.UriKind.Absolute));
                m_PanelForm.imPlay.Source = image;
            }
        }

        /// <summary>
        /// Restores the plain play-button picture after hovering, using the same state rules as the
        /// enter scene.
        /// </summary>
        public void imPlay_MouseLeave_Scene()
        {
            // Same early exit as the enter scene, so in the Completed and None states leaving does
            // not overwrite a picture set elsewhere.
            if (m_PanelForm.m_Server.FeatureStatus == (int)(NSSModel.FeatureState.kNSSServer_FeatureState_Completed)
                || m_PanelForm.m_Server.FeatureStatus == (int)(NSSModel.FeatureState.kNSSServer_FeatureState_None))
                return;

            System.Windows.Media.ImageSource image;

            // Running gives Pause.png and every other state gives Play.png, which matches what
            // ChangeScene draws for the same state.
            if (m_PanelForm.m_Server.FeatureStatus == (int)(NSSModel.FeatureState.kNSSServer_FeatureState_Running))
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Pause.png", System.UriKind.Absolute));
                m_PanelForm.imPlay.Source = image;
            }
            else
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Play.png", System.UriKind.Absolute));
                m_PanelForm.imPlay.Source = image;
            }
        }

        /// <summary>
        /// Takes the state from the caller instead of reading m_Server, so the picture reflects the
        /// state passed in. Only Running and Suspend change anything; Completed and any other value
        /// fall through both branches.
        /// </summary>
        public void imPlay_MouseLeftButtonDown_Scene(NSSModel.FeatureState featureState)
        {
            // None leaves the button untouched and still enabled.
            if (featureState == NSSModel.FeatureState.kNSSServer_FeatureState_None)
            {
                return;
            }

            System.Windows.Media.ImageSource image;

            // Running shows the pressed Pause picture and disables imPlay; ChangeScene is what
            // enables it again.
            if (featureState == NSSModel.FeatureState.kNSSServer_FeatureState_Running)
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Pause_P.png", System.UriKind.Absolute));
                m_PanelForm.imPlay.Source = image;
                m_PanelForm.imPlay.IsEnabled = false;
                // Application.DoEvents processes the messages waiting in the queue, so the pressed
                // picture and the disabled state can be drawn before the caller goes on.
                System.Windows.Forms.Application.DoEvents();
            }
            else if (featureState == NSSModel.FeatureState.kNSSServer_FeatureState_Suspend)
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Play_P.png", System.UriKind.Absolute));
                m_PanelForm.imPlay.Source = image;
                m_PanelForm.imPlay.IsEnabled = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void brBase_MouseLeave_Scene()
        {
        }

        /// <summary>
        /// Stop has no state checks, so its hover picture is set in every feature state.
        /// </summary>
        public void imStop_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Stop_O.png", System.UriKind.Absolute));
            m_PanelForm.imStop.Source = image;
        }

        public void imStop_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\Stop.png", System.UriKind.Absolute));
            m_PanelForm.imStop.Source = image;
        }



        /// <summary>
        /// Annotator pictures come from the Buttons folder rather than Playback and, like Stop,
        /// have no guards.
        /// </summary>
        public void imAnnotator_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\annotator.png", System.UriKind.Absolute));
            m_PanelForm.imAnnotator.Source = image;
        }

        public void imAnnotator_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\annotator_O.png", System.UriKind.Absolute));
            m_PanelForm.imAnnotator.Source = image;
        }

        public void imAnnotator_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\annotator_P.png", System.UriKind.Absolute));
            m_PanelForm.imAnnotator.Source = image;
        }

        /// <summary>
        /// When isAllowConfCtrl is false this returns at once, so the "_D" picture set by
        /// imConference_Disable_Scene stays in place after the mouse leaves.
        /// </summary>
        public void imConference_MouseLeave_Scene()
        {
            if (m_PanelForm.isAllowConfCtrl == false) return;

            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Conference.png", System.UriKind.Absolute));
            m_PanelForm.imConference.Source = image;
        }

        /// <summary>
        /// Same guard as the leave scene, so a conference button that is not allowed does not light
        /// up on hover.
        /// </summary>
        public void imConference_MouseEnter_Scene()
        {
            if (m_PanelForm.isAllowConfCtrl == false) return;

           System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Conference_O.png", System.UriKind.Absolute));
            m_PanelForm.imConference.Source = image;
        }

        /// <summary>
        /// Same guard again, so a press on a conference button that is not allowed leaves its
        /// picture unchanged.
        /// </summary>
        public void imConference_MouseLeftButtonDown_Scene()
        {
            if (m_PanelForm.isAllowConfCtrl == false) return;

            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Conference_P.png", System.UriKind.Absolute));
            m_PanelForm.imConference.Source = image;
        }

        /// <summary>
        /// Loads Conference_D with no check of isAllowConfCtrl; ChangeScene calls it when
        /// conference control is not allowed.
        /// </summary>
        public void imConference_Disable_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Conference_D.png", System.UriKind.Absolute));
            m_PanelForm.imConference.Source = image;
        }

        /// <summary>
        /// On leave, the DocShare picture follows the AllowDocShareControl setting instead of a
        /// form flag: true restores DocShare.png and false restores DocShare_D.png.
        /// </summary>
        public void imDocShare_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;

            System.Uri tmpUri;
            // GetDefaultSetting is read on each leave, so a change to the setting is picked up the
            // next time the mouse leaves.
            if(AppSetting.GetDefaultSetting().AllowDocShareControl)
            {
                tmpUri = new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\DocShare.png", System.UriKind.Absolute);
            }
            else
            {
                tmpUri = new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\DocShare_D.png", System.UriKind.Absolute);
            }
            image = new System.Windows.Media.Imaging.BitmapImage(tmpUri);
            m_PanelForm.imDocShare.Source = image;
        }

        /// <summary>
        /// Unlike the leave scene, enter does not check AllowDocShareControl, so DocShare_O is
        /// loaded even when the setting is false. Leaving then puts DocShare_D back.
        /// </summary>
        public void imDocShare_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\DocShare_O.png", System.UriKind.Absolute));
            m_PanelForm.imDocShare.Source = image;
        }

        public void imDocShare_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\DocShare_P.png", System.UriKind.Absolute));
            m_PanelForm.imDocShare.Source = image;
        }

        /// <summary>
        /// Called by ChangeScene when AllowDocShareControl is false.
        /// </summary>
        public void imDocShare_Disable_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\DocShare_D.png", System.UriKind.Absolute));
            m_PanelForm.imDocShare.Source = image;
        }

        /// <summary>
        /// Same pattern as DocShare but driven by m_PanelForm.isAllowAirView: true restores
        /// AirView.png and false restores AirView_D.png.
        /// </summary>
        public void imAirView_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;
            
            System.Uri tmpUri;
            if (m_PanelForm.isAllowAirView == true)
            {
                tmpUri = new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\AirView.png", System.UriKind.Absolute);
            }
            else
            {
                tmpUri = new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\AirView_D.png", System.UriKind.Absolute);
            }
            image = new System.Windows.Media.Imaging.BitmapImage(tmpUri);
            m_PanelForm.imAirView.Source = image;
        }

        /// <summary>
        /// Enter and press do not check isAllowAirView; only the leave scene and ChangeScene bring
        /// the "_D" picture back.
        /// </summary>
        public void imAirView_MouseEnter_Scene()
        {            
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\AirView_O.png", System.UriKind.Absolute));
            m_PanelForm.imAirView.Source = image;
        }

        public void imAirView_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\AirView_P.png", System.UriKind.Absolute));
            m_PanelForm.imAirView.Source = image;
        }

        /// <summary>
        /// Called by ChangeScene when isAllowAirView is false.
        /// </summary>
        public void imAirView_Disable_Scene()
        {
            System.Windows.Media.ImageSource image;


            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\AirView_D.png", System.UriKind.Absolute));
            m_PanelForm.imAirView.Source = image;
        }

        /// <summary>
        /// Both values of isSetup load setup_O.png, so the flag has no effect on the hover picture.
        /// </summary>
        public void imSetup_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;

            if (m_PanelForm.isSetup == false)
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\setup_O.png", System.UriKind.Absolute));
                m_PanelForm.imSetup.Source = image;
            }
            else
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\setup_O.png", System.UriKind.Absolute));
                m_PanelForm.imSetup.Source = image;
            }
        }

        /// <summary>
        /// On leave, isSetup selects the picture: false restores setup.png and true loads
        /// setup_D.png.
        /// </summary>
        public void imSetup_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;

            if (m_PanelForm.isSetup == false)
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\setup.png", System.UriKind.Absolute));
                m_PanelForm.imSetup.Source = image;
            }
            else
            {
                image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\setup_D.png", System.UriKind.Absolute));
                m_PanelForm.imSetup.Source = image;
            }
        }

        public void imSetup_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\setup_P.png", System.UriKind.Absolute));
            m_PanelForm.imSetup.Source = image;
        }

        /// <summary>
        /// Right press only collapses LeftClickMenu and leaves the setup picture as it is.
        /// </summary>
        public void imSetup_MouseRightButtonDown_Scene()
        {            
            m_PanelForm.LeftClickMenu.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// About, Min and Close follow the plain enter, leave and press pattern with no state
        /// checks.
        /// </summary>
        public void imAbout_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\About_O.png", System.UriKind.Absolute));
            m_PanelForm.imAbout.Source = image;
        }

        public void imAbout_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\About.png", System.UriKind.Absolute));
            m_PanelForm.imAbout.Source = image;
        }

        public void imAbout_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\About_P.png", System.UriKind.Absolute));
            m_PanelForm.imAbout.Source = image;
        }

        public void imMin_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Min_O.png", System.UriKind.Absolute));
            m_PanelForm.imMin.Source = image;
        }

        public void imMin_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Min.png", System.UriKind.Absolute));
            m_PanelForm.imMin.Source = image;
        }

        /// <summary>
        /// Shows the pressed picture and then minimizes the window.
        /// </summary>
        public void imMin_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Min_P.png", System.UriKind.Absolute));
            m_PanelForm.imMin.Source = image;
            // After minimizing, nothing here sets Min.png back; only imMin_MouseLeave_Scene does
            // that.
            m_PanelForm.WindowState = System.Windows.WindowState.Minimized;
        }

        public void imClose_MouseEnter_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Exit_O.png", System.UriKind.Absolute));
            m_PanelForm.imClose.Source = image;
        }

        public void imClose_MouseLeave_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Exit.png", System.UriKind.Absolute));
            m_PanelForm.imClose.Source = image;
        }

        /// <summary>
        /// Changes only the picture; no window action is taken here.
        /// </summary>
        public void imClose_MouseLeftButtonDown_Scene()
        {
            System.Windows.Media.ImageSource image;

            image = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Buttons\\Exit_P.png", System.UriKind.Absolute));
            m_PanelForm.imClose.Source = image;
        }

        /// <summary>
        /// Receives the feature state as an int, the same form in which FeatureStatus is compared
        /// above.
        /// </summary>
        public abstract void ChangeScene(int featureState);
        /// <summary>
        /// Lets a derived controller start reacting to ChangeScene calls.
        /// </summary>
        public abstract void Engage();
        /// <summary>
        /// Lets a derived controller stop reacting to ChangeScene calls.
        /// </summary>
        public abstract void TakeRest();
    }
    /// <summary>
    /// Scene controller of PanelForm; ChangeScene acts only while engaged.
    /// </summary>
    class PanelFormSceneController : PanelSceneController
    {
        /// <summary>
        /// Starts as false, so ChangeScene does nothing until Engage has been called. Engage and
        /// TakeRest only flip this flag.
        /// </summary>
        bool m_bEngaged;

        /// <summary>
        /// Redraws the play button from the new state and enables it again, then puts the "_D"
        /// pictures back on any feature button that is not allowed.
        /// </summary>
        public override void ChangeScene(int featureState)
        {
            // While resting, the whole redraw is skipped, including enabling imPlay again. A play
            // button disabled by the press scene therefore stays disabled until a ChangeScene
            // arrives while engaged.
            if (!m_bEngaged)
                return;
            // Only Running gives Pause.png. For example, Suspend, Completed and None all give
            // Play.png. Unlike the hover scenes, there is no early exit for Completed or None
            // here.
            string image = featureState == (int)NSSModel.FeatureState.kNSSServer_FeatureState_Running ? "Pause.png" : "Play.png";
            m_PanelForm.imPlay.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(System.AppDomain.CurrentDomain.BaseDirectory + "\\UI\\Default\\Playback\\" + image, System.UriKind.Absolute));
            // The press scene turns imPlay off until the state has changed.
            m_PanelForm.imPlay.IsEnabled = true;
            // These checks repeat the guards used by the hover scenes: conference uses
            // isAllowConfCtrl, DocShare uses the AllowDocShareControl setting and AirView uses
            // isAllowAirView. Buttons that are allowed keep their current picture.
            if (!m_PanelForm.isAllowConfCtrl)
                imConference_Disable_Scene();
            if (!AppSetting.GetDefaultSetting().AllowDocShareControl)
                imDocShare_Disable_Scene();
            if (!m_PanelForm.isAllowAirView)
                imAirView_Disable_Scene();
        }

        /// <summary>
        /// After this, every ChangeScene call redraws the panel.
        /// </summary>
        public override void Engage()
        {
            m_bEngaged = true;
        }

        /// <summary>
        /// After this, ChangeScene calls are ignored until Engage is called again. The mouse scenes
        /// inherited from the base class still run while resting.
        /// </summary>
        public override void TakeRest()
        {
            m_bEngaged = false;
        }
    }
}
