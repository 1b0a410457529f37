/*
 * Drives a pair of login and register panels on a touch screen. Start wires the button and field
 * events, fills the login fields from a saved email^password line, and opens the login panel.
 * Tapping a field opens an on-screen keyboard, and Update copies that keyboard's text into the
 * field each frame. The login button posts the credentials through Server.Send; DoLogin then
 * either shows an error in info1 or saves the credentials and calls Menu.current.OnLogin.
 */
using System.IO;
using Bitverse.Unity.Gui;
using UnityEngine;

public class MenuLogin : MonoBehaviour
{
	public BitControl menu_top;

	public BitControl menu_login;

	public BitControl menu_register;

	public BitLabel info1;

	public BitLabel info2;

	public BitControl btn_girisYap;

	public BitControl btn_kaydol;

	public BitControl btn_giris;

	public BitControl btn_bitir;

	public BitControl log_eposta;

	public BitControl log_sifre;

	public BitControl reg_isim;

	public BitControl reg_eposta;

	public BitControl reg_sifre;

	private TouchScreenKeyboard _logEpostaKeyboard;

	private TouchScreenKeyboard _logSifreKeyboard;

	private TouchScreenKeyboard _regIsimKeyboard;

	private TouchScreenKeyboard _regEpostaKeyboard;

	private TouchScreenKeyboard _regSifreKeyboard;

	private void Start()
	{
		btn_girisYap.MouseClick += (btn_girisYap_click);
		btn_kaydol.MouseClick += (btn_kaydol_click);
		btn_giris.MouseClick += (btn_giris_click);
		btn_bitir.MouseClick += (btn_bitir_click);
		log_eposta.MouseEnter += (log_eposta_enter);
		log_sifre.MouseEnter += (log_sifre_enter);
		reg_isim.MouseEnter += (reg_isim_enter);
		reg_eposta.MouseEnter += (reg_eposta_enter);
		reg_sifre.MouseEnter += (reg_sifre_enter);
		if (File.Exists(Application.persistentDataPath + "/wmusr.dat"))
		{
			string userInfo = ReadUserInfo();
			if (userInfo != string.Empty)
			{
				// The saved line holds the email and password joined by '^', as DoLogin writes it.
				string[] parts = userInfo.Split('^');
				log_eposta.Text = parts[0];
				log_sifre.Text = parts[1];
			}
		}
		JQ.SetPosition(menu_top, "y", -45f);
		// Called with a null sender to select the login tab at startup; the handler ignores its
		// arguments.
		btn_girisYap_click(null, default(MouseEventArgs));
	}

	private void Update()
	{
		// While a keyboard is active, its text replaces the field every frame; after it closes,
		// the field keeps the last copied text and the reference is dropped.
		if (_logEpostaKeyboard != null && _logEpostaKeyboard.active)
		{
			log_eposta.Text = _logEpostaKeyboard.text;
		}
		else
		{
			_logEpostaKeyboard = null;
		}
		if (_logSifreKeyboard != null && _logSifreKeyboard.active)
		{
			log_sifre.Text = _logSifreKeyboard.text;
		}
		else
		{
			_logSifreKeyboard = null;
		}
		if (_regIsimKeyboard != null && _regIsimKeyboard.active)
		{
			reg_isim.Text = _regIsimKeyboard.text;
		}
		else
		{
			_regIsimKeyboard = null;
		}
		if (_regEpostaKeyboard != null && _regEpostaKeyboard.active)
		{
			reg_eposta.Text = _regEpostaKeyboard.text;
		}
		else
		{
			_regEpostaKeyboard = null;
		}
		if (_regSifreKeyboard != null && _regSifreKeyboard.active)
		{
			reg_sifre.Text = _regSifreKeyboard.text;
		}
		else
		{
			_regSifreKeyboard = null;
		}
	}

	private void btn_girisYap_click(object sender, MouseEventArgs e)
	{
		// The style check makes the handler act only when this tab is not already selected, so
		// repeated taps do not switch the panels again.
		if (btn_girisYap.StyleName != "btn main sel")
		{
			btn_girisYap.StyleName = "btn main sel";
			btn_kaydol.StyleName = "btn main";
			// Empty fields get placeholder text, which the matching enter handler clears when the
			// field is tapped.
			if (log_eposta.Text == string.Empty)
			{
				log_eposta.Text = "eposta";
			}
			if (log_sifre.Text == string.Empty)
			{
				log_sifre.Text = "00000";
			}
			JQ.Show(menu_login);
			JQ.Hide(menu_register);
			JQ.Fade(menu_login, 0.4f, 1f, 0.6f);
		}
	}

	private void btn_kaydol_click(object sender, MouseEventArgs e)
	{
		if (btn_kaydol.StyleName != "btn main sel")
		{
			btn_girisYap.StyleName = "btn main";
			btn_kaydol.StyleName = "btn main sel";
			if (reg_isim.Text == string.Empty)
			{
				reg_isim.Text = "isim";
			}
			if (reg_eposta.Text == string.Empty)
			{
				reg_eposta.Text = "eposta";
			}
			if (reg_sifre.Text == string.Empty)
			{
				reg_sifre.Text = "sifre";
			}
			JQ.Hide(menu_login);
			JQ.Show(menu_register);
			JQ.Fade(menu_register, 0.4f, 1f, 0.6f);
		}
	}

	private void btn_giris_click(object sender, MouseEventArgs e)
	{
		Server.Initialize(log_eposta.Text, log_eposta.Text);
		string email = log_eposta.Text.ToLower().Trim();
		string password = log_sifre.Text;
		if (email.Length > 5 && password.Length > 5)
		{
			WWWForm form = new WWWForm();
			form.AddField("__action", "app_login");
			form.AddField("usc", "YOUR_APP_CODE");
			form.AddField("eposta", email);
			form.AddField("pwd", password);
			StartCoroutine(Server.Send("wsapp.ashx", form, DoLogin));
		}
		else
		{
			DoError("Hatalı giriş!");
		}
	}

	private void btn_bitir_click(object sender, MouseEventArgs e)
	{
	}

	private void log_eposta_enter(object sender, Vector2 e)
	{
		BitControl input = sender as BitControl;
		if (input.Text == "eposta")
		{
			input.Text = string.Empty;
		}
		// The keyboard starts from the field's current text.
		_logEpostaKeyboard = TouchScreenKeyboard.Open(input.Text);
	}

	private void log_sifre_enter(object sender, Vector2 e)
	{
		BitControl input = sender as BitControl;
		if (input.Text == "00000")
		{
			input.Text = string.Empty;
		}
		// Unlike the email field, the password keyboard opens empty, so the field is replaced by
		// whatever is typed.
		_logSifreKeyboard = TouchScreenKeyboard.Open(string.Empty);
	}

	private void reg_isim_enter(object sender, Vector2 e)
	{
		BitControl input = sender as BitControl;
		if (input.Text == "isim")
		{
			input.Text = string.Empty;
		}
		_regIsimKeyboard = TouchScreenKeyboard.Open(input.Text);
	}

	private void reg_eposta_enter(object sender, Vector2 e)
	{
		BitControl input = sender as BitControl;
		if (input.Text == "eposta")
		{
			input.Text = string.Empty;
		}
		_regEpostaKeyboard = TouchScreenKeyboard.Open(input.Text);
	}

	private void reg_sifre_enter(object sender, Vector2 e)
	{
		BitControl input = sender as BitControl;
		if (input.Text == "sifre")
		{
			input.Text = string.Empty;
		}
		_regSifreKeyboard = TouchScreenKeyboard.Open(string.Empty);
	}

	private void DoLogin(WWW www)
	{
		// A transport error is checked first; an empty body or the literal "error" counts as
		// rejected credentials, and any other body counts as success.
		if (www.error != null)
		{
			DoError("Bağlantı hatası! " + System.Environment.NewLine + "İnternet bağlantınızı kontrol edip tekrar deneyiniz.");
		}
		else if (www.text == string.Empty || www.text == "error")
		{
			// Only the password is cleared, so the email stays for another attempt.
			log_sifre.Text = string.Empty;
			DoError("Hatalı giriş! Şifrenizi unuttuysanız talep ediniz.");
		}
		else
		{
			// Saves the field text as shown, not the lowercased email that was sent to the server.
			WriteUserInfo(log_eposta.Text + "^" + log_sifre.Text);
			Menu.current.OnLogin();
		}
	}

	private void DoError(string msg)
	{
		info1.Text = msg;
		info1.Color = Color.yellow;
	}

	private void WriteUserInfo(string value)
	{
		string path = Application.persistentDataPath + "/wmusr.dat";
		// FileMode.Create truncates any existing file, so only the latest credentials are kept.
		using (FileStream textStream = new FileStream(path, FileMode.Create))
		{
			using (StreamWriter streamWriter = new StreamWriter(textStream))
			{
				streamWriter.WriteLine(value);
			}
		}
	}

	private string ReadUserInfo()
	{
		string path = Application.persistentDataPath + "/wmusr.dat";
		string result = string.Empty;
		using (FileStream stream = new FileStream(path, FileMode.Open))
		{
			using (StreamReader streamReader = new StreamReader(stream))
			{
				result = streamReader.ReadLine();
			}
		}
		return result;
	}
}
