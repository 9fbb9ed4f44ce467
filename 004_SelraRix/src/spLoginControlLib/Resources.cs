using System.Drawing;

namespace spLoginControlLib
{
    /// <summary>
    /// The pictures of the login controls; the program sets them from its own resources before it
    /// builds the login form.
    /// </summary>
    public static class Resources
    {
        public static Image down;
        public static Image enter;
        public static Image leave;
        public static Image login_inputbtn_down;
        public static Image login_inputbtn_highlight;
        public static Image login_inputbtn_normal;
    }
}
