using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZalveVex.GUI;

namespace ZalveVex.Tests
{
	// Das Hauptfenster, wie Program.Main es erzeugt, mit dem Port auf der Leitung zum simulierten Transmitter
	// (wie Extras ▸ Optionen ihn setzt). Bedient wird es über seine Steuerelemente und Ereignisroutinen.
	public sealed class Maske : IDisposable
	{
		/// <summary>
		/// Members are private instance ones of Hauptmaske, read through reflection.
		/// </summary>
		const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance;
		public readonly Hauptmaske Form;

		public Maske(SimulatorFixture sim)
		{
			Application.EnableVisualStyles();
			Form = new Hauptmaske();
			// _param holds the port that gets saved, and Tm.ComPort is the one the live
			// transmitter uses. Both are set so the form starts as it would after the port was
			// chosen in the options.
			Feld<Properties.Settings>("_param").COM_Port = sim.Port;
			Tm.ComPort = sim.Port;
			Form.Show();
			// Processes pending messages so the Shown handlers have run before a test touches the
			// form.
			Application.DoEvents();
		}

		public ALREREL.Transmitter Tm => Feld<ALREREL.Transmitter>("_tm");

		public T Feld<T>(string name) => (T)typeof(Hauptmaske).GetField(name, Privat).GetValue(Form);

		public T Element<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

		public object Rufe(string methode, params object[] argumente)
		{
			try
			{
				// Picks the private method by name and parameter count. Single throws if no method
				// or several methods match.
				return typeof(Hauptmaske).GetMethods(Privat).Single(m => m.Name == methode && m.GetParameters().Length == argumente.Length).Invoke(Form, argumente);
			}
			catch (TargetInvocationException ex)
			{
				// Rethrows the handler's own exception, so tests see it instead of the reflection
				// wrapper.
				throw ex.InnerException;
			}
		}

		// Eine Ereignisroutine, wie der Klick des Benutzers sie auslöst
		public void Klick(string routine) => Rufe(routine, Form, EventArgs.Empty);

		// Beantwortet jeden Dialog, der während job erscheint, mit antwort (nach eingabe); gibt seine Texte zurück:
		// bei einer MessageBox ihren Meldungstext, sonst die Texte seiner Steuerelemente
		public string[] Antworte(DialogResult antwort, Action job, Action<Form> eingabe = null)
		{
			var texte = new System.Collections.Generic.List<string>();
			// A Windows Forms timer ticks on this thread every 100 ms. It still fires while job is
			// blocked in a modal dialog's message loop.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// ToList takes a copy first, because answering a dialog closes it and changes
				// Application.OpenForms.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != Form).ToList())
				{
					FieldInfo meldung = f.GetType().GetField("msgbox_text", Privat);
					texte.Add(meldung != null ? (string)meldung.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
					eingabe?.Invoke(f);
					// Setting DialogResult on a modal form ends its ShowDialog with that result.
					f.DialogResult = antwort;
				}
			};
			timer.Start();
			try
			{
				job();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			// Empty when no dialog appeared during job.
			return texte.ToArray();
		}

		// Die letzte Zeile der Statusmeldungen
		public string LetzteMeldung
		{
			get
			{
				ListBox liste = Element<ListBox>("lboStatusmeldungen");
				return liste.Items.Count == 0 ? "" : liste.Items[liste.Items.Count - 1].ToString();
			}
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}
	}
}
