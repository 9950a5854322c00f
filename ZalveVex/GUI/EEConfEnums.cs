/*
 * Defines the named choices for the configuration GUI's tabs, output signals, measured quantities,
 * units, device info entries, read and write telegrams, bus baud rates and alarm mode. Members are
 * numbered from zero by declaration order unless a value is given. Many enums end in Anzahl, set
 * by hand to the member count, so it also marks one past the last index. Adding a member before
 * Anzahl without raising it gives the new member the same value as Anzahl.
 */
namespace ZalveVex.GUI
{
	#region Konfigurationssoft GUI Enumerationen 
	/// <summary>
	/// Enumerationen die im Programmablauf definiert worden sind
	/// Konstanten nehmen sich EnumName.Konstante her
	/// </summary>
	// Auswahl eines aktiven Tabs außerhalb des Constructors
	enum eeSeite
	{
		/// <summary>
		/// Values run 0 to 6, so iterating from 0 to Anzahl - 1 visits each tab once.
		/// </summary>
		tabAusgang1,
		tabAusgang2,
		tabDisplay,
		tabMesswerte,
		tabEinstellungen,
		tabDruckTM,
		tabBus,
		Anzahl = 7
	};




	enum eeWertHerkunft
	{
		/// <summary>
		/// No Anzahl here, and whEingabewert (0) is the default value of an unset field of this
		/// type.
		/// </summary>
		whEingabewert,
		whBasiswert

	}


	enum eeAusgangssignal
	{
		asU0_5V,
		asU0_10V,
		asI4_20mA,
		asI0_20mA,
		asBenutzerdefiniert,
		Anzahl = 5
	};

	enum eeAusgangssignalEinheit
	{
		asSpannung,
		asStrom,
		Anzahl = 2
	};

	enum eeAusgangssignalDT
	{
		/// <summary>
		/// asI4_20mA is 0 here but 2 in eeAusgangssignal, so an int from one cannot be cast
		/// straight to the other.
		/// </summary>
		asI4_20mA,
		Anzahl = 1
	};



	#region EE-A1
	enum eeAusgangsArtA1
	{
		aaAnalog,
		aaSchalter,
		Anzahl = 2
	};

	enum eeAusgangsArtA2
	{
		/// <summary>
		/// aaSchalter is 0 here but 1 in eeAusgangsArtA1.
		/// </summary>
		aaSchalter,
		aaImpuls,
		Anzahl = 2
	};

	enum eeAusgangsTyp
	{
		atNO,
		atNC,
		Anzahl = 2
	};

	enum eeMessgroesseA1
	{
		mgTemperatur,
		mgNormstroemung,
		mgNormvolumenstrom,
		mgMassenstrom,
		Anzahl = 4
	};

	enum eeMessgroesseA2Impuls
	{
		mgVerbrauch,
		Anzahl = 1
	};

	enum eeMessgroesseA2Schalter
	{
		/// <summary>
		/// Same names in the same order as eeMessgroesseA1, so values 0 to 3 match and an int cast
		/// between the two keeps the quantity.
		/// </summary>
		mgTemperatur,
		mgNormstroemung,
		mgNormvolumenstrom,
		mgMassenstrom,
		Anzahl = 4
	};
	#endregion

	#region Anzeige
	enum eeDisplayMode
	{
		dmEinZeilig,
		dmZweiZeilig,
		Anzahl = 2
	};
	#endregion

	#region Einstellungen
	enum eeMediumsatz
	{
		/// <summary>
		/// No Anzahl; the trailing comma is legal C#.
		/// </summary>
		msStdMedium,
		msWahlMedium,
	};

	// Positionen in cboEDTTransmitterTyp (Liste aus DruckTransmitterTyp)
	enum eeAbsDruck
	{
		/// <summary>
		/// The values are fixed, so reordering the combo box list breaks the mapping.
		/// </summary>
		TypNormalabsolutKompakt = 0,
		TypRelativdruck = 1
	};
	#endregion



	#region TAB-Pages
	enum eeMessTabelle
	{
		/// <summary>
		/// Same order as eeMinMaxTabelle, so the same index selects the same quantity in both.
		/// </summary>
		tabMMgStroemung,
		tabMMgVolumenstrom,
		tabMMgTemperatur,
		tabMMgMassenstrom,
		tabMMgDruck,
		Anzahl = 5
	};

	enum eeMinMaxTabelle
	{
		tabMMinMaxStroemung,
		tabMMinMaxVolumenstrom,
		tabMMinMaxTemperatur,
		tabMMinMaxMassenstrom,
		tabMMinMaxDruck,
		Anzahl = 5
	};
	#endregion

	#region Einheiten

	enum eeNormstroemungEinheit
	{
		mem_sec,
		Anzahl = 1
	};

	enum eeNormvolumendurchflussEinheitSI
	{
		/// <summary>
		/// mem3_min is 1 here but 0 in the US enum; same-named members differ in value between the
		/// SI and US sets.
		/// </summary>
		mem3_h,
		mem3_min,
		mel_min,
		Anzahl = 3
	};

	enum eeNormvolumendurchflussEinheitUS
	{
		mem3_min,
		mel_min,
		Anzahl = 2
	};

	enum eeProzessdruckEinheit
	{
		mebar,
		Anzahl = 1
	};

	enum eeTemperaturEinheit
	{
		meGrad,
		Anzahl = 1
	};

	enum eeVolumenEinheit
	{
		mem3,
		Anzahl = 1
	};

	enum eeRohrnennweiteEinheit
	{
		memm,
		Anzahl = 1
	};

	enum eeMassendurchflussEinheitSI
	{
		/// <summary>
		/// mekg_min is 1 in both SI and US, but mekg_sec exists only in SI.
		/// </summary>
		mekg_h,
		mekg_min,
		mekg_sec,
		Anzahl = 3
	};

	enum eeMassendurchflussEinheitUS
	{
		mekg_h,
		mekg_min,
		Anzahl = 2
	};

	enum eeNormTemperaturEinheitSI
	{
		meGrad,
		Anzahl = 1
	};

	enum eeNormTemperaturEinheitUS
	{
		meF,
		Anzahl = 1
	};

	enum eeNormDruckEinheitSI
	{
		membar,
		Anzahl = 1
	};

	enum eeNormDruckEinheitUS
	{
		mepsi,
		Anzahl = 1
	};
	#endregion

	#region übergebene TM-Daten
	enum eeInfoliste
	{
		/// <summary>
		/// 24 entries from infoBeschreibung (0) to infoNetzadresse (23), matching Anzahl.
		/// </summary>
		infoBeschreibung,
		infoSeriennummerALREREL,
		infoSeriennummerFuehler,
		infoModellALREREL,
		infoModellFuehler,
		infoSWVersionALREREL,
		infoSWVersionFuehler,
		infoBauform,
		infoMessbereich,
		infoProzessdruck,
		infoRohrweite,
		infoDatumKundJustTemperatur,
		infoDatumKundJustStroemung,
		infoEinheiten,
		infoMedium2,
		infoAktivesMedium,
		infoFormelVersion,
		infoStroemungsAbschaltung,
		infoMessrate,
		infoNormbedingungen,
		infoDrucktransmitterTyp,
		infoKommunikationsparameter,
		infoBusprotokoll,
		infoNetzadresse,
		Anzahl = 24
	};

	enum eeKundenJustage
	{
		jjStroemung,
		jjTemperatur,
		Anzahl = 2
	};

	enum eeAutoMessung
	{
		/// <summary>
		/// No Anzahl; amKeine (0) is the default.
		/// </summary>
		amKeine,
		amKundenjustage,
		amTestmessung
	};
	#endregion

	#region Liste der Telegramme

	enum eeLeseTM
	{
		/// <summary>
		/// 48 entries, matching Anzahl; positions differ from eeSchreibeTM, where for example
		/// tmSI_US is 1 rather than 3.
		/// </summary>
		tmPortOeffnen,
		tmSNrEE77x,
		tmSNrFuehler,
		tmSI_US,
		tmModellEE77x,
		tmModellFuehler,
		tmFreierText,
		tmNormdatenBinaer,
		tmFwVersEE77x,
		tmFwVersFuehler,
		tmLuftdruckWerk,
		tmLuftdruckKunde,
		tmTemperaturWerk,
		tmTemperaturKunde,
		tmMediumFaktor,
		tmBauform,
		tmMessbereich,
		tmRohrnennweiteWerk,
		tmRohrnennweiteKunde,
		tmKundenjustTemperaturAktiv,
		tmKundenjustStroemungAktiv,
		tmDatumKundeJustStroemung,
		tmDatumKundeJustTemperatur,
		tmAusgangRelais1,
		tmAusgangRelais2,
		tmDrucktransmitterBereich,
		tmDisplayMode,
		tmMesswerteStroemung,
		tmMesswerteDruck,
		tmVerbrauchZaehler,
		tmTemperaturMB,
		tmAktivesMedium,
		tmMediumBerechnungVers,
		tmMediumParameter,
		tmNormstroemungMB,
		tmNormbedingung,
		tm0PunktAbschaltung,
		tmBusProtokoll,
		tmBusParameter,
		tmBusAdresse,
		tmDruckoffset,
		tmRohrnennweiteWerkMin,
		tmRohrnennweiteWerkMax,
		tmRohrnennweiteKundeMin,
		tmRohrnennweiteKundeMax,
		tmMessrate,
		tmBitfeldFreigaben,
		tmCheckEE776Config,
		Anzahl = 48
	}
	enum eeSchreibeTM
	{
		tmPortOeffnen,
		tmSI_US,
		tmAusgangRelais1,
		tmAusgangRelais2,
		tmDisplayMode,
		tmFreierText,
		tmDrucktransmitterBereich,
		tmAktivesMedium,
		tmMediumParameter,
		tmBusParameter,
		tmBusAdresse,
		tm0PunktAbschaltung,
		tmDruckoffset,
		tmMessrate,
		tmPortSchliessen,
		tmProzessDruck,
		tmRohrnennweiteKunde,
		tmNormbedingungDruck,
		tmNormbedingungTemperatur,
		Anzahl = 19
	}
	#endregion
	#endregion

	#region Buskonfiguration
	// Werte = Baudrate (werden nach ALREREL.Baudrate gewandelt)
	enum ModBusBaudrate
	{
		/// <summary>
		/// Each value is the rate itself, so (int)Baud19200 gives 19200; the values are not
		/// contiguous and cannot serve as list indexes.
		/// </summary>
		Baud4800 = 4800,
		Baud9600 = 9600,
		Baud19200 = 19200,
		Baud38400 = 38400,
		Baud57600 = 57600
	};

	enum MBusBaudrate
	{
		Baud600 = 600,
		Baud1200 = 1200,
		Baud2400 = 2400
	};
	#endregion

	#region Alarm-Logik
	enum eeFensterMode
	{
		/// <summary>
		/// fmHysterese (0) is the default mode.
		/// </summary>
		fmHysterese,
		fmFenster,
		Anzahl = 2
	};
	#endregion
}
