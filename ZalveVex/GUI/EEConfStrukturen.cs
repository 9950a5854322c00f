namespace ZalveVex.GUI
{
	#region Konfigurationssoft GUI Strukturen
	/// <summary>
	/// Mediumsatz und Korrekturfaktoren (Kalibriermedium, aktuelles und neues Medium)
	/// </summary>
	struct MedFaktor
	{
		/// <summary>
		/// The Akt and Neu fields form pairs: _SetAkt belongs with _FaktorAkt, and _SetNeu with
		/// _FaktorNeu.
		/// </summary>
		public eeMediumsatz _SetAkt;
		public eeMediumsatz _SetNeu;
		public float _FaktorAkt;
		public float _FaktorNeu;
		public float _FaktorKalib;
	};

	/// <summary>
	/// Messgrößen (mit Einheit), die für die Messwertanzeige abgefragt werden
	/// </summary>
	struct DefDaten
	{
		public ALREREL.Messgroesse mgMassenstrom;
		public ALREREL.Messgroesse mgStroemung;
		public ALREREL.Messgroesse mgTemperatur;
		public ALREREL.Messgroesse mgVolumenstrom;
	};
	#endregion
}
