/*
 * The in-game settings screen. Awake wires the buttons and shows the current control mode and
 * camera view as images. The two setting rows toggle those values in place. The other buttons
 * leave the screen through a fade-out whose callback switches which Stage is visible. The static
 * `current` lets OyunUstMenu reach this instance's fade, panel, window and buttons when it opens
 * the screen with a fade-in.
 */
using UnityEngine;
using Bitverse.Unity.Gui;
using UnityEngine.SceneManagement;

public class OyunAyarlarMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance that woke; OyunUstMenu reads it when opening the screen.
    /// </summary>
    public static OyunAyarlarMenu current = null;

    public FadeControl fade;
    public BitControl window;
    public BitControl panel;
    public BitButton btn_taktik;
    public BitButton btn_pozisyonlar;
    public BitButton btn_devam;
    public BitButton btn_exit;
    public BitButton btn_n1;
    public BitButton btn_b1;
    public BitButton btn_n2;
    public BitButton btn_b2;
    public BitControl set1_value;
    public BitControl set2_value;

    public Texture img_bende;
    public Texture img_oyuncularda;

    public Texture img_kamera_yan;
    public Texture img_kamera_genis;
    public Texture img_kamera_tepe;

    void Awake()
    {
        current = this;

        btn_taktik.MouseClick += new MouseClickEventHandler(btn_taktik_click);
        btn_pozisyonlar.MouseClick += new MouseClickEventHandler(btn_pozisyonlar_click);
        btn_devam.MouseClick += new MouseClickEventHandler(btn_devam_click);
        btn_exit.MouseClick += new MouseClickEventHandler(btn_exit_click);

        // Each setting row has two buttons bound to the same handler, so both of them cycle the
        // same value.
        btn_n1.MouseClick += new MouseClickEventHandler(btn_n1_click);
        btn_b1.MouseClick += new MouseClickEventHandler(btn_n1_click);
        btn_n2.MouseClick += new MouseClickEventHandler(btn_n2_click);
        btn_b2.MouseClick += new MouseClickEventHandler(btn_n2_click);

        if (Settings.control == ControlType.user)
            set1_value.Image = img_bende;
        else
            set1_value.Image = img_oyuncularda;

        // In 3D the image follows the stored view, and any view other than near or wide shows the
        // top image. In any other engine mode the top image is shown whatever the stored view is.
        if (Settings.current.engine == EngineMode.d3)
            set2_value.Image = Settings.cameraView == CameraView.near ? img_kamera_yan : Settings.cameraView == CameraView.wide ? img_kamera_genis : img_kamera_tepe;
        else
            set2_value.Image = img_kamera_tepe;
    }

    private void btn_taktik_click(object sender, MouseEventArgs e)
    {
        // Mouse input is turned off so clicks during the fade cannot start a second transition.
        // OyunUstMenu.ShowSettingsPanel turns it back on the next time the screen opens.
        window.MouseEnabled = false;
        fade.Out(OpenTacticsMenu);
    }

    private void btn_pozisyonlar_click(object sender, MouseEventArgs e)
    {
        window.MouseEnabled = false;
        fade.Out(ShowReplayMenu);
    }

    private void btn_devam_click(object sender, MouseEventArgs e)
    {
        window.MouseEnabled = false;
        fade.Out(ShowGameMenu);
    }

    private void btn_exit_click(object sender, MouseEventArgs e)
    {
        // In multiplayer the network is closed before the menu scene replaces the current one.
        if (Game.mode == GameMode.multiPlayer)
            GameController.current.CloseNetwork();

        SceneManager.LoadScene("_menu");
    }

    public void OpenTacticsMenu()
    {
        // Runs as the fade-out callback. It stops sounds, swaps the visible stages, switches from
        // the game camera to the menu camera and hides the mobile UI. It then calls Taktik's
        // formation handler with null arguments, as if that button had been clicked.
        Game.controller.viewer.StopSounds();
        Stage.game.Visible = false;
        Stage.settings.Visible = false;
        Stage.tactics.Visible = true;

        Cam.menu.enabled = true;
        Cam.game.enabled = false;

        UIController.current.SetMobileUIVisibility(false);

        Taktik.current.btn_dizilis_click(null, null);
    }

    private void ShowReplayMenu()
    {
        Game.controller.viewer.StopSounds();
        Stage.game.Visible = false;
        Stage.settings.Visible = false;
        Stage.replay.Visible = true;
        // The replay is stopped and its menu closed before the positions menu is shown on the
        // replay stage.
        ReplayMenu.current.StopReplay();
        ReplayMenu.current.Close();
        PositionsMenu.current.Show();
    }

    private void ShowGameMenu()
    {
        // Resumes the game paused by OyunUstMenu's settings button. The mobile UI is re-evaluated
        // rather than forced visible.
        Game.Resume();
        Stage.game.Visible = true;
        Stage.settings.Visible = false;

        UIController.current.UpdateMobileUIVisibility();
    }

    private void btn_n1_click(object sender, MouseEventArgs e)
    {
        // A client cannot change the control mode, so the click is ignored.
        if (Game.IsClientMode())
            return;

        // Flips between user and automatic and keeps the shown image in step with the stored
        // value.
        if (Settings.control == ControlType.user)
        {
            set1_value.Image = img_oyuncularda;
            Settings.control = ControlType.automatic;
        }
        else
        {
            set1_value.Image = img_bende;
            Settings.control = ControlType.user;
        }
    }

    private void btn_n2_click(object sender, MouseEventArgs e)
    {
        // There is no camera choice in 2D, so the click does nothing.
        if (Game.is2D)
            return;

        // Cycles near, then wide, then top, then back to near, calling Setup after each change so
        // the camera applies it. A view outside these three is left unchanged.
        if (Settings.cameraView == CameraView.near)
        {
            set2_value.Image = img_kamera_genis;
            Settings.cameraView = CameraView.wide;

            CameraController.current.Setup();
        }
        else if (Settings.cameraView == CameraView.wide)
        {
            set2_value.Image = img_kamera_tepe;
            Settings.cameraView = CameraView.top;

            CameraController.current.Setup();
        }
        else if (Settings.cameraView == CameraView.top)
        {
            set2_value.Image = img_kamera_yan;
            Settings.cameraView = CameraView.near;

            CameraController.current.Setup();
        }
    }
}
