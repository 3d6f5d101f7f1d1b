/*
 * Carries an attendee's two name strings and an image, all publicly settable, with no validation.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace DraveRia
{
    public class AttendeeInfoForListBox
    {
        public AttendeeInfoForListBox()
        {
        }

        public string JoinerName { get; set; }

        public string AttendListJoinerName { get; set; }

        /// <summary>
        /// Holds an ImageSource object rather than a path string.
        /// </summary>
        public System.Windows.Media.ImageSource InfoPicPath { get; set; }

    }
}
