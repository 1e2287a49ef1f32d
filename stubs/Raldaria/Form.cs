// A small working replacement for the outside library Raldaria: Raldaria.Forms.Form.
namespace Raldaria.Forms
{
    /// <summary>
    /// A form that is more transparent while another window is active.
    /// </summary>
    public class Form : System.Windows.Forms.Form
    {
        private readonly double activeOpacity;
        private readonly double inactiveOpacity;

        public Form(double activeOpacity, double inactiveOpacity)
        {
            this.activeOpacity = activeOpacity;
            this.inactiveOpacity = inactiveOpacity;
            Opacity = activeOpacity;
        }

        protected override void OnActivated(System.EventArgs e)
        {
            Opacity = activeOpacity;
            base.OnActivated(e);
        }

        protected override void OnDeactivate(System.EventArgs e)
        {
            Opacity = inactiveOpacity;
            base.OnDeactivate(e);
        }
    }
}
