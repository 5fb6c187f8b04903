/*
 * Shows the launcher and plays a voice clip from the Sounds folder when it loads. Play hides the
 * launcher while the game window runs, and Exit ends the application.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace Outpost3D
{
    public partial class frmLauncher : Form
    {
        public frmLauncher()
        {
            InitializeComponent();
        }

        private void cmdPlay_Click(object sender, EventArgs e)
        {
            this.Hide();

            Form1 winForm = new Form1();
            // ShowDialog blocks until the game window closes, so the Show call after it brings the
            // launcher back only once play has ended.
            winForm.ShowDialog();
            winForm.Dispose();

            this.Show();
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
            this.Close();
        }

        private void cmdWebPage_Click(object sender, EventArgs e)
        {
        }

        private void cmdOnlineHelp_Click(object sender, EventArgs e)
        {
        }

        private void cmdReinstall_Click(object sender, EventArgs e)
        {
        }

        private void frmLauncher_Load(object sender, EventArgs e)
        {
            SoundPlayer _Speaker = new SoundPlayer();
            _Speaker.SoundLocation = Application.StartupPath + @"\Sounds\Voices\savnt217.wav";
            _Speaker.Play();
        }
    }
}
