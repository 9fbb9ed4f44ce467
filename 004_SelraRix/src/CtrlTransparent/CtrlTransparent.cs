/*
 * Shows and hides a semi-transparent OpaqueLayer docked over a given control. While the layer is
 * shown, the control's back colour is SystemColors.Info, and it returns to SystemColors.Control
 * when the layer is hidden. ShowOpaqueLayer must run before HideOpaqueLayer or Visible = false,
 * because it stores the control that both of them read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CtrlTransparent
{
    public class CtrlTransparent
    {
        private OpaqueLayer m_OpaqueLayer;
        private bool isVisible = false;
        private Control control;

        public void ShowOpaqueLayer(Control control, int alpha, Image loadingImage)
        {
            this.control = control;
            this.control.BackColor = System.Drawing.SystemColors.Info;
            Visible = true;
            try
            {
                if (m_OpaqueLayer == null)
                {
                    // The layer is built only on the first call. Later calls reuse it, so their
                    // alpha and loadingImage are ignored and the layer stays inside the first
                    // control.
                    m_OpaqueLayer = new OpaqueLayer(alpha, loadingImage);
                    control.Controls.Add(m_OpaqueLayer);
                    m_OpaqueLayer.Dock = DockStyle.Fill;
                    m_OpaqueLayer.BringToFront();
                }
                m_OpaqueLayer.Enabled = true;
                m_OpaqueLayer.Visible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does not reset isVisible, so after a direct call Visible still reads true; only the
        /// Visible setter changes both together.
        /// </summary>
        public void HideOpaqueLayer()
        {
            control.BackColor = System.Drawing.SystemColors.Control;
            try
            {
                if (m_OpaqueLayer != null)
                {
                    m_OpaqueLayer.Visible = false;
                    m_OpaqueLayer.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        public bool Visible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                if (!isVisible)
                {
                    HideOpaqueLayer();
                }
            }
        }
    }


}
