/*
 * Lets the user mark a screen region on a borderless, full-size, translucent form and passes that
 * region to the NSSScreenMirror given to the constructor. The mouse handlers work as a small state
 * machine. A first left press and drag draws a free rectangle, and the release that leaves it with
 * positive width and height fixes it. Later presses are sorted by CursorPosition and
 * SetClickAction into dragging, edge or corner resizing, or an outside click. Each change is
 * painted straight onto a Graphics made from the form: the old outline is traced over in the
 * background colour, then the new one is drawn. Drags and resizes send the area to the mirror as
 * the mouse moves, and a double click inside or outside the rectangle sends it once more, shows
 * InstanceRef and closes the form.
 */
namespace DraveRia
{
    using NSSModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;

    /// <summary>
    /// All corner points are kept in screen coordinates read from Control.MousePosition. Each
    /// drawing call subtracts Location to turn them into form coordinates, which line up with the
    /// client area because the form has no border.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
       #region Variables
        
       //current action select by the user
        public ClickAction CurrentAction;

        //mouse left button is down or not
        public bool LeftButtonDown;

        //has a selection rectangle been drawn
        public bool RectangleDrawn;

        //when the mouse is clicked, where was the cursor
        public System.Drawing.Point ClickPoint;

        //current top left corner of the selection rectangle
        public System.Drawing.Point CurrentTopLeft;

        //current bottom right corner of the selection rectangle
        public System.Drawing.Point CurrentBottomRight;

        //when the rectangle is dragged, where was the cursor last in relation 
        // to the rectangle corner
        public System.Drawing.Point DragClickRelative;

        //rectangle current height
        public int RectangleHeight;

        //rectangle current width
        public int RectangleWidth;

        //actions for cursor posistion
        #region CursPos

        public enum CursPos
        {
            /// <summary>
            /// Zones returned by CursorPosition, measured with a 10-pixel band around each edge of
            /// the current rectangle. The edge zones leave out the 10 pixels next to each end,
            /// which belong to the corner zones instead.
            /// </summary>
            WithinSelectionArea,
            OutsideSelectionArea,
            TopLine,
            BottomLine,
            LeftLine,
            RightLine,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

        #endregion

        //possible cursor click positions
        #region ClickAction

        public enum ClickAction
        {
            /// <summary>
            /// Set by SetClickAction on a left press from the zone under the cursor and reset to
            /// NoClick by mouse_Up. mouse_Move reads it on every move to choose dragging, resizing
            /// or neither.
            /// </summary>
            NoClick,
            Dragging,
            Outside,
            TopSizing,
            BottomSizing,
            LeftSizing,
            TopLeftSizing,
            BottomLeftSizing,
            RightSizing,
            TopRightSizing,
            BottomRightSizing
        }

        #endregion

        //used for drawing rectangle
        
        //pen used for drawing a selection rectangle
        private Pen MyPen = new Pen(Color.Black, 5);

        //pen used for clearing the selection rectangle
        private Pen EraserPen = new Pen(Color.FromArgb(255, 255, 192), 5);

        //form used for drawing selection rectangle
        private Graphics g;

        //information of the selected area

        public NSSScreenMirror m_ScreenMirror;

        private System.ComponentModel.IContainer components = null;
        #endregion
        
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // For a right-button click, the base class, and so any MouseClick handlers, receive
            // null instead of the event data.
            if (e.Button == MouseButtons.Right)
            {
                e = null;
            }
            base.OnMouseClick(e);
        }
        //store a refrence to the callerd window
        private System.Windows.Window m_InstanceRef;
        /// <summary>
        /// The window that mouse_DClick shows again just before this form closes. It has to be set
        /// before a double click finishes a selection.
        /// </summary>
        public Window InstanceRef
        {
            get { return m_InstanceRef; }
            set { m_InstanceRef = value; }
        }
        /// <summary>
        /// Keeps screenMirror for PostCapturedAreaInfo and creates the drawing Graphics once, here;
        /// that Graphics is used by every drawing method until Dispose.
        /// </summary>
        public Form1(NSSScreenMirror screenMirror)
        {
            //initialize forms and controls
            InitializeComponent();

            //attach mouse event handlers
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouse_Click);
            // A double click also raises MouseDown and MouseUp first, so SetClickAction runs and
            // mouse_Up has set RectangleDrawn before mouse_DClick is reached.
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mouse_DClick);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouse_Up);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mouse_Move);

            //information of the selected area
            m_ScreenMirror = screenMirror;
            //set our graphics object by creating it from the form
            g = this.CreateGraphics();
        }

        #region Mouse Events

        //if a left button click has occurred
        private void mouse_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                // SetClickAction runs first, so CurrentAction reflects the zone under the cursor
                // at the moment of the press, before any move changes it.
                this.SetClickAction();
                LeftButtonDown = true;

                //if a rectangle has not been draw before, this will be invalid
                ClickPoint = new System.Drawing.Point(MousePosition.X, MousePosition.Y);

                //record the position of the cursor relative to where
                //the rectangle was clicked, so we can drag the rectangle
                if (RectangleDrawn == true)
                {
                    // Width, height and the cursor's offset from the top-left corner are fixed at
                    // the press. DragSelection keeps this offset constant, and both DragSelection
                    // and ResizeSelection erase the old outline using these sizes. Example:
                    // corners (100,100) and (300,200) with a press at (150,130) give width 200,
                    // height 100 and offset (50,30).
                    RectangleHeight = CurrentBottomRight.Y - CurrentTopLeft.Y;
                    RectangleWidth = CurrentBottomRight.X - CurrentTopLeft.X;
                    DragClickRelative.X = (Cursor.Position.X - CurrentTopLeft.X);
                    DragClickRelative.Y = (Cursor.Position.Y - CurrentTopLeft.Y);
                }

            }

        }

        private void mouse_DClick(object sender, MouseEventArgs e)
        {
            if (RectangleDrawn == true)
            {
                // Edges and corners are left out so that a double click on a resize handle does
                // not end the selection. Each CursorPosition call here also updates the cursor
                // shape.
                if (this.CursorPosition() == Form1.CursPos.WithinSelectionArea || this.CursorPosition() == Form1.CursPos.OutsideSelectionArea)
                {
                    // The area is sent again before closing, so the mirror ends up with the final
                    // rectangle even when no drag or resize sent it earlier.
                    this.PostCapturedAreaInfo();

                    InstanceRef.Show();
                    this.Close();
                }
            }
        }


        //if mouse is released, stop drawing rectangle
        private void mouse_Up(object sender, MouseEventArgs e)
        {
            // A release marks a rectangle as drawn only once one with an area has been drawn, so a
            // right click or a click without a drag leaves free drawing open. After that,
            // mouse_Move stops free drawing and only drags or resizes.
            if ((this.CurrentBottomRight.X > this.CurrentTopLeft.X) && (this.CurrentBottomRight.Y > this.CurrentTopLeft.Y))
                this.RectangleDrawn = true; //a rectangle has been drawn
            // Clearing the button state and returning CurrentAction to NoClick ends any drag or
            // resize, so later moves without a press only change the cursor shape.
            this.LeftButtonDown = false;
            this.CurrentAction = ClickAction.NoClick;
        }

        //if the mouse is moved, while rectangle is drawn and left button is down
        //call drawing function
        private void mouse_Move(object sender, MouseEventArgs e)
        {
            // Free drawing happens only until a rectangle is drawn. After that release, presses
            // change an existing rectangle instead of starting a new one.
            if ((this.LeftButtonDown == true) && (this.RectangleDrawn == false))
            {
                DrawSelection();
            }

            if (this.RectangleDrawn == true)
            {
                // Called only for its side effect of setting the cursor shape for the zone under
                // the mouse, even with no button pressed. The returned zone is not used here.
                CursorPosition();

                if (this.CurrentAction == ClickAction.Dragging)
                {
                    this.DragSelection();
                }
                
                // Every action except Dragging and Outside reaches ResizeSelection. This includes
                // NoClick between presses, for which no branch there matches and the area is only
                // posted again.
                if ((this.CurrentAction != ClickAction.Dragging) && (this.CurrentAction != ClickAction.Outside))
                {
                    this.ResizeSelection();
                }

            }
        }


        #endregion

        private void PostCapturedAreaInfo()
        {
            // Passes x, y, width and height in screen coordinates, with width and height taken
            // from the corners rather than from RectangleWidth and RectangleHeight. Example:
            // corners (100,100) and (300,200) give (100, 100, 200, 100).
            m_ScreenMirror.ChangeMirrorArea(CurrentTopLeft.X, CurrentTopLeft.Y, CurrentBottomRight.X - CurrentTopLeft.X, CurrentBottomRight.Y - CurrentTopLeft.Y);
        }


        //where the cursor is on the current rectangle
        private CursPos CursorPosition()
        {
            //See if mouse is within a certain distance to the left line
            if ((MousePosition.X > this.CurrentTopLeft.X - 10) && (MousePosition.X < this.CurrentTopLeft.X + 10))
            {
                // The tests run in a fixed order, the first match wins, and each match also sets
                // this.Cursor. Edge tests use strict bounds and skip the 10 pixels next to each
                // corner, while corner tests are inclusive. Example with corners (100,100) and
                // (300,200): the mouse at (95,150) is LeftLine, (105,105) is TopLeft, (150,100) is
                // TopLine, (150,110) is WithinSelectionArea, and (150,90) is OutsideSelectionArea,
                // because 90 fails both the strict top-line band and the inner area.
                if ((MousePosition.Y > this.CurrentTopLeft.Y + 10) && (MousePosition.Y < this.CurrentBottomRight.Y - 10))
                {
                    this.Cursor = Cursors.SizeWE;
                    return CursPos.LeftLine;
                }
            }

            //See if mouse is within a certain distance to the Top Left corner
            if ((MousePosition.X >= this.CurrentTopLeft.X - 10) && (MousePosition.X <= this.CurrentTopLeft.X + 10))
            {
                if ((MousePosition.Y >= this.CurrentTopLeft.Y - 10) && (MousePosition.Y <= this.CurrentTopLeft.Y + 10))
                {

                    this.Cursor = Cursors.SizeNWSE;
                    return CursPos.TopLeft;

                }

            }

            //See if mouse is within a certain distance to the Bottom Left corner
            if ((MousePosition.X >= this.CurrentTopLeft.X - 10) && (MousePosition.X <= this.CurrentTopLeft.X + 10))
            {
                if ((MousePosition.Y >= CurrentBottomRight.Y - 10) && (MousePosition.Y <= CurrentBottomRight.Y + 10))
                {

                    this.Cursor = Cursors.SizeNESW;
                    return CursPos.BottomLeft;

                }

            }

            //See if mouse is within a certain distance to the right line
            if ((MousePosition.X > this.CurrentBottomRight.X - 10) && (MousePosition.X < this.CurrentBottomRight.X + 10))
            {
                if ((MousePosition.Y > this.CurrentTopLeft.Y + 10) && (MousePosition.Y < this.CurrentBottomRight.Y - 10))
                {
                    this.Cursor = Cursors.SizeWE;
                    return CursPos.RightLine;
                }
            }

            //See if mouse is within a certain distance to the Top Right corner
            if ((MousePosition.X >= this.CurrentBottomRight.X - 10) && (MousePosition.X <= this.CurrentBottomRight.X + 10))
            {
                if ((MousePosition.Y >= this.CurrentTopLeft.Y - 10) && (MousePosition.Y <= this.CurrentTopLeft.Y + 10))
                {

                    this.Cursor = Cursors.SizeNESW;
                    return CursPos.TopRight;

                }
            }

            //See if mouse is within a certain distance to the Bottom Right corner
            if ((MousePosition.X >= this.CurrentBottomRight.X - 10) && (MousePosition.X <= this.CurrentBottomRight.X + 10))
            {
                if ((MousePosition.Y >= this.CurrentBottomRight.Y - 10) && (MousePosition.Y <= this.CurrentBottomRight.Y + 10))
                {
                    this.Cursor = Cursors.SizeNWSE;
                    return CursPos.BottomRight;
                }
            }

            //See if mouse is within a certain distance to the Top Line
            if ((MousePosition.Y > this.CurrentTopLeft.Y - 10) && (MousePosition.Y < this.CurrentTopLeft.Y + 10))
            {
                if ((MousePosition.X > this.CurrentTopLeft.X + 10) && (MousePosition.X < this.CurrentBottomRight.X - 10))
                {
                    this.Cursor = Cursors.SizeNS;
                    return CursPos.TopLine;
                }
            }

            //See if mouse is within a certain distance to the Bottom Line
            if ((MousePosition.Y > this.CurrentBottomRight.Y - 10) && (MousePosition.Y < this.CurrentBottomRight.Y + 10))
            {
                if ((MousePosition.X > this.CurrentTopLeft.X + 10) && (MousePosition.X < this.CurrentBottomRight.X - 10))
                {
                    this.Cursor = Cursors.SizeNS;
                    return CursPos.BottomLine;
                }
            }

            //See if mouse is within main selection area
            if ((MousePosition.X >= this.CurrentTopLeft.X + 10) && (MousePosition.X <= this.CurrentBottomRight.X - 10))
            {
                if ((MousePosition.Y >= this.CurrentTopLeft.Y + 10) && (MousePosition.Y <= this.CurrentBottomRight.Y - 10))
                {
                    this.Cursor = Cursors.Hand;
                    return CursPos.WithinSelectionArea;
                }
            }

            // Anything not matched falls through to here and gets the No cursor. This includes
            // points beyond the bands and points exactly on a strict band limit.
            this.Cursor = Cursors.No;
            return CursPos.OutsideSelectionArea;
        }


        //depending on where clicked, set current drag action
        private void SetClickAction()
        {
            // CursorPosition returns only the ten listed values, so the default branch never runs
            // and never changes CurrentAction. Before a rectangle is drawn, the zone found here
            // has no effect, because mouse_Move ignores CurrentAction while RectangleDrawn is
            // false.
            switch (this.CursorPosition())
            {
                default:
                    break;
                case CursPos.BottomLine:
                    this.CurrentAction = ClickAction.BottomSizing;
                    break;

                case CursPos.TopLine:
                    this.CurrentAction = ClickAction.TopSizing;
                    break;

                case CursPos.LeftLine:
                    this.CurrentAction = ClickAction.LeftSizing;
                    break;

                case CursPos.TopLeft:
                    this.CurrentAction = ClickAction.TopLeftSizing;
                    break;

                case CursPos.BottomLeft:
                    this.CurrentAction = ClickAction.BottomLeftSizing;
                    break;

                case CursPos.RightLine:
                    this.CurrentAction = ClickAction.RightSizing;
                    break;

                case CursPos.TopRight:
                    this.CurrentAction = ClickAction.TopRightSizing;
                    break;

                case CursPos.BottomRight:
                    this.CurrentAction = ClickAction.BottomRightSizing;
                    break;

                case CursPos.WithinSelectionArea:
                    this.CurrentAction = ClickAction.Dragging;
                    break;

                case CursPos.OutsideSelectionArea:
                    this.CurrentAction = ClickAction.Outside;
                    break;
            }
        }

        //resize current selection based on mouse positions
        private void ResizeSelection()
        {

            // Each branch moves only the edges its action names. A move is applied only if each
            // new edge stays more than 10 pixels from the opposite edge and inside the form's
            // bounds (Location to Location plus Size); otherwise it is ignored and the outline
            // stays. Example: LeftSizing with corners (100,100) and (300,200) and the mouse at X
            // 150 sets the left to 150 and the width to 150. At X 295 nothing changes, because 295
            // is not below 290.
            if (this.CurrentAction == ClickAction.LeftSizing)
            {
                if (MousePosition.X < this.CurrentBottomRight.X - 10)
                {
                    if (MousePosition.X > this.Location.X)
                    {
                        // Tracing the old outline with EraserPen, which has the form's background
                        // colour, hides it. This works only while RectangleWidth and
                        // RectangleHeight still describe the outline that was last drawn, so they
                        // are recomputed after the erase.
                        g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - this.Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                        this.CurrentTopLeft.X = MousePosition.X;
                        this.RectangleWidth = this.CurrentBottomRight.X - this.CurrentTopLeft.X;
                        g.DrawRectangle(MyPen, this.CurrentTopLeft.X - this.Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                    }
                }

            }

            if (this.CurrentAction == ClickAction.TopLeftSizing)
            {
                if (MousePosition.X < this.CurrentBottomRight.X - 10)
                {
                    if (MousePosition.Y < this.CurrentBottomRight.Y - 10)
                    {
                        if (MousePosition.X > this.Location.X)
                        {
                            if (MousePosition.Y > this.Location.Y)
                            {
                                g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - this.Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                                this.CurrentTopLeft.X = MousePosition.X;
                                this.CurrentTopLeft.Y = MousePosition.Y;
                                this.RectangleWidth = this.CurrentBottomRight.X - this.CurrentTopLeft.X;
                                this.RectangleHeight = this.CurrentBottomRight.Y - this.CurrentTopLeft.Y;
                                g.DrawRectangle(MyPen, this.CurrentTopLeft.X - this.Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                            }
                        }
                    }
                }

            }

            if (this.CurrentAction == ClickAction.BottomLeftSizing)
            {
                if (MousePosition.X < this.CurrentBottomRight.X - 10)
                {
                    if (MousePosition.Y > this.CurrentTopLeft.Y + 10)
                    {
                        if (MousePosition.X > this.Location.X)
                        {
                            if (MousePosition.Y < this.Location.Y + this.Size.Height)
                            {
                                g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - this.Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                                this.CurrentTopLeft.X = MousePosition.X;
                                this.CurrentBottomRight.Y = MousePosition.Y;
                                this.RectangleWidth = this.CurrentBottomRight.X - this.CurrentTopLeft.X;
                                this.RectangleHeight = this.CurrentBottomRight.Y - this.CurrentTopLeft.Y;
                                g.DrawRectangle(MyPen, this.CurrentTopLeft.X - this.Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                            }
                        }
                    }
                }

            }

            if (this.CurrentAction == ClickAction.RightSizing)
            {
                if (MousePosition.X > this.CurrentTopLeft.X + 10)
                {
                    if (MousePosition.X < this.Location.X + this.Size.Width)
                    {
                        g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                        this.CurrentBottomRight.X = MousePosition.X;
                        this.RectangleWidth = this.CurrentBottomRight.X - this.CurrentTopLeft.X;
                        g.DrawRectangle(MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                    }
                }

            }

            if (this.CurrentAction == ClickAction.TopRightSizing)
            {
                if (MousePosition.X > this.CurrentTopLeft.X + 10)
                {
                    if (MousePosition.Y < this.CurrentBottomRight.Y - 10)
                    {
                        if (MousePosition.X < this.Location.X + this.Size.Width)
                        {
                            if (MousePosition.Y > this.Location.Y)
                            {
                                g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                                this.CurrentBottomRight.X = MousePosition.X;
                                this.CurrentTopLeft.Y = MousePosition.Y;
                                this.RectangleWidth = this.CurrentBottomRight.X - this.CurrentTopLeft.X;
                                this.RectangleHeight = this.CurrentBottomRight.Y - this.CurrentTopLeft.Y;
                                g.DrawRectangle(MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                            }
                        }
                    }
                }

            }

            if (this.CurrentAction == ClickAction.BottomRightSizing)
            {
                if (MousePosition.X > this.CurrentTopLeft.X + 10)
                {
                    if (MousePosition.Y > this.CurrentTopLeft.Y + 10)
                    {
                        if (MousePosition.X < this.Location.X + this.Size.Width)
                        {
                            if (MousePosition.Y < this.Location.Y + this.Size.Height)
                            {
                                g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                                this.CurrentBottomRight.X = MousePosition.X;
                                this.CurrentBottomRight.Y = MousePosition.Y;
                                this.RectangleWidth = this.CurrentBottomRight.X - this.CurrentTopLeft.X;
                                this.RectangleHeight = this.CurrentBottomRight.Y - this.CurrentTopLeft.Y;
                                g.DrawRectangle(MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                            }
                        }
                    }
                }

            }

            if (this.CurrentAction == ClickAction.TopSizing)
            {
                if (MousePosition.Y < this.CurrentBottomRight.Y - 10)
                {
                    if (MousePosition.Y > this.Location.Y)
                    {
                        g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                        this.CurrentTopLeft.Y = MousePosition.Y;
                        this.RectangleHeight = this.CurrentBottomRight.Y - this.CurrentTopLeft.Y;
                        g.DrawRectangle(MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                    }
                }
            }

            if (this.CurrentAction == ClickAction.BottomSizing)
            {
                if (MousePosition.Y > this.CurrentTopLeft.Y + 10)
                {
                    if (MousePosition.Y < this.Location.Y + this.Size.Height)
                    {
                        g.DrawRectangle(EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
                        this.CurrentBottomRight.Y = MousePosition.Y;
                        this.RectangleHeight = this.CurrentBottomRight.Y - this.CurrentTopLeft.Y;
                        g.DrawRectangle(MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);

                    }
                }
            }
            // The area is posted after every call, whether or not a branch changed the corners.
            this.PostCapturedAreaInfo();
        }


        //drag current selection
        private void DragSelection()
        {
            
            //erase current rectangle by tracing over it
            g.DrawRectangle(this.EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);

            // The new left edge is the mouse X minus the offset from the press. It is used when it
            // lies right of Location.X and the right edge stays left of Location.X plus Width. If
            // only the right edge overflows, the rectangle is placed flush against the right side;
            // otherwise it is placed flush against the left. Example: Location X 0, Width 1920,
            // RectangleWidth 200 and offset 50. Mouse X 1800 gives left 1750 and right 1950, which
            // is too far, so left becomes 1720 and right 1920. Mouse X 30 gives left -20, so left
            // becomes 0.
            if (((MousePosition.X - Location.X) - DragClickRelative.X > 0) && ((MousePosition.X - DragClickRelative.X) + this.RectangleWidth < Location.X + this.Width))
            {
                this.CurrentTopLeft.X = MousePosition.X - DragClickRelative.X;
                this.CurrentBottomRight.X = this.CurrentTopLeft.X + this.RectangleWidth;
            }
            else if ((MousePosition.X - Location.X) - DragClickRelative.X > 0)
            {
                this.CurrentTopLeft.X = Location.X + this.Width - this.RectangleWidth;
                this.CurrentBottomRight.X = this.CurrentTopLeft.X + this.RectangleWidth;
            }
            else
            {
                this.CurrentTopLeft.X = Location.X;
                this.CurrentBottomRight.X = this.CurrentTopLeft.X + this.RectangleWidth;
            }

            // The Y position is clamped the same way: top edge at Location.Y, bottom edge at
            // Location.Y plus Height.
            if (((MousePosition.Y - Location.Y) - DragClickRelative.Y > 0) && ((MousePosition.Y - DragClickRelative.Y) + this.RectangleHeight < Location.Y + this.Height))
            {
                this.CurrentTopLeft.Y = MousePosition.Y - DragClickRelative.Y;
                this.CurrentBottomRight.Y = this.CurrentTopLeft.Y + this.RectangleHeight;
            }
            else if ((MousePosition.Y - Location.Y) - DragClickRelative.Y > 0)
            {
                this.CurrentTopLeft.Y = Location.Y + this.Height - this.RectangleHeight;
                this.CurrentBottomRight.Y = this.CurrentTopLeft.Y + this.RectangleHeight;
            }
            else
            {
                this.CurrentTopLeft.Y = Location.Y;
                this.CurrentBottomRight.Y = this.CurrentTopLeft.Y + this.RectangleHeight;
            }
            
            // Redrawn only after both axes are clamped, so the outline never shows a half-moved
            // position. The area is then posted with the same corners.
            g.DrawRectangle(this.MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, RectangleWidth, RectangleHeight);
            this.PostCapturedAreaInfo();
        }

        //draw the selection rectangle
        private void DrawSelection()
        {
            // Free drawing ignores the zone cursors that CursorPosition sets and always shows the
            // arrow.
            this.Cursor = Cursors.Arrow;

            //erase the current drawn rectangle

            g.DrawRectangle(this.EraserPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, 
                                                this.CurrentBottomRight.X - this.CurrentTopLeft.X, 
                                                this.CurrentBottomRight.Y - this.CurrentTopLeft.Y);

            //set top left and bottom right coordinates based on
            //where the current mouse position is

            if (MousePosition.X < this.ClickPoint.X)
            {
                // The press point and the mouse are sorted on each axis, so TopLeft never lies
                // right of or below BottomRight, whichever way the drag goes. Example: a press at
                // (400,300) and the mouse at (250,350) give TopLeft (250,300) and BottomRight
                // (400,350).
                this.CurrentTopLeft.X = MousePosition.X;
                this.CurrentBottomRight.X = this.ClickPoint.X;
            }
            else
            {
                this.CurrentTopLeft.X = this.ClickPoint.X;
                this.CurrentBottomRight.X = MousePosition.X;
            }

            if (MousePosition.Y < this.ClickPoint.Y)
            {
                this.CurrentTopLeft.Y = MousePosition.Y;
                this.CurrentBottomRight.Y = this.ClickPoint.Y;
            }
            else
            {
                this.CurrentTopLeft.Y = this.ClickPoint.Y;
                this.CurrentBottomRight.Y = MousePosition.Y;
            }

            //redraw new rectangle
            
            g.DrawRectangle(this.MyPen, this.CurrentTopLeft.X - Location.X, CurrentTopLeft.Y - Location.Y, 
                                        this.CurrentBottomRight.X - this.CurrentTopLeft.X, 
                                        this.CurrentBottomRight.Y - this.CurrentTopLeft.Y);
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The Graphics from the constructor and both pens belong to this form and are released
            // only when disposing is true.
            if (disposing)
            {
                g.Dispose();
                MyPen.Dispose();
                EraserPen.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets a borderless 1920 by 1080 client area at 20% opacity whose background colour equals
        /// EraserPen's colour, which is why tracing with EraserPen hides an outline. White is the
        /// transparency key.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.ClientSize = new System.Drawing.Size(1920, 1080);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.Opacity = 0.2D;
            this.Text = "Form1";
            this.TransparencyKey = System.Drawing.Color.White;
            this.ResumeLayout(false);

        }
    }
}
