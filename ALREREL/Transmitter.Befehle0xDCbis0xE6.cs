/*
 * Builds command telegrams for a transmitter over a serial port and evaluates its replies. It
 * writes an output relay configuration in pulse or inactive mode, writes a pressure input range,
 * reads back output and pressure range configuration, reads the standard bus protocol and writes
 * packed communication parameters. Every method takes the same path: it checks that m_Com is open
 * and fills the shared send buffer m_Befehl with the device address, an opcode at index 2, the
 * payload length at index 3 and the payload from index 4. It then loops over Senden() and
 * Empfangen() with a 300 ms pause until a reply arrives or the counter passes maxVersuche. Values
 * to write come from the ...Dlg fields, and values read are parsed from the shared reply buffer
 * m_Antwort into the ...TM fields, while failures go to m_LetzterFehler and give false.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Threading;

namespace ALREREL
{
    public partial class Transmitter
    {
        #region B0xDC
        /// <summary>
        /// Einrichten Ausgang Relaismode Impuls
        /// Ausgang: --> ausgang
        /// Relaismode: --> ALREREL_R2RelaisModeDlg
        /// Messgröße: --> ALREREL_A2MessgroesseDlg
        /// Messbereich: 0...0 l/h
        /// Impulsbreite/wert: ? ms/ l/h
        /// </summary>
        /// <param name="ausgang">Quittung 10=Ausgang1 bzw. 32=Ausgang2</param>
        /// <returns>true = das Antworttelegramm wurde erfolgreich ausgewertet</returns>
        public bool B0xDC_AusgangRelaisKonfigEingebenImpuls(AusgangsNummer ausgang)
        {
            // Stays false unless a reply was received, and it is also what is returned after the
            // catch, so an exception thrown before the success branch makes the method report
            // failure.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // With a closed port no telegram is built or sent; the else branch only records an
                // error text and the method returns false.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Counts attempts starting at 1 and is raised after every failed send or
                    // receive; the loop runs while iAnz <= maxVersuche. Example with maxVersuche =
                    // 3: attempts run at iAnz 1, 2 and 3, the third failure raises it to 4 and the
                    // loop ends after three tries.
                    int iAnz = 1;							// Schleifenzähler für error
                    #endregion

                    m_Befehl.Initialize();				// Sendebuffer löschen	
                    // Writes the device address into the send buffer before the opcode is placed
                    // at index 2, so the header bytes written here must not overlap index 2 or
                    // later.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    // Index 2 carries the opcode and index 3 the payload length. With length 20
                    // the payload spans indices 4 to 23: four single bytes at 4 to 7, then four
                    // 4-byte floats starting at 8, 12, 16 and 20.
                    m_Befehl[2] = (byte)Opcode.AusgangsKonfiguration;				// 220
                    m_Befehl[3] = (0x14);				// 20
                    m_Befehl[4] = (byte)ausgang;		// Ausgang
                    m_Befehl[5] = (byte)AusgangsMode.Impuls;				// Impuls

                    // Relay mode and measured quantity are taken from the dialog fields and cast
                    // to single bytes at indices 6 and 7.
                    m_Befehl[6] = (byte)ALREREL_R2RelaisModeDlg;		// Relaismode
                    m_Befehl[7] = (byte)ALREREL_A2MessgroesseDlg;	// Messgröße

                    // Messbereich C4, 0xC4
                    // Bit 6 Messbereich Endwert/Ausgang
                    SchreibeFloatInSendebuffer(0, 8); // 0,0
                    // In pulse mode the range is always sent as 0...0 at offsets 8 and 12.
                    // B0xDD_AusgangRelaisKonfigAusgeben likewise sets the A2 range to 0 when it
                    // reads back a pulse configuration.
                    SchreibeFloatInSendebuffer(0, 12); //  0,0

                    // Impuls
                    SchreibeFloatInSendebuffer(ALREREL_A2ImpulsbreiteDlg, 16);	// Impulsbreite in ms
                    // Pulse width goes at offset 16 and pulse value at offset 20; the last float
                    // fills indices 20 to 23, the end of the 20-byte payload declared at index 3.
                    SchreibeFloatInSendebuffer(ALREREL_A2ImpulswertDlg, 20);		// Impulswert in l


                    // The trace is written before any transmission, so it shows the intended
                    // configuration even when sending or receiving later fails.
                    Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigEingebenImpuls()"));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "SchalterMode", AusgangsMode.Impuls.ToString()));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", ALREREL_R2RelaisModeDlg));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A2MessgroesseDlg));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", 0.0f, 0.0f));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Impulsbreite/-wert", ALREREL_A2ImpulsbreiteDlg, ALREREL_A2ImpulswertDlg));

                    // A do-while always makes at least one attempt, even if maxVersuche is below
                    // 1.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    // A received reply is the only success condition here; the
                                    // reply content is not inspected by this method.
                                    bKommunikationOK = true;	// Abbruch für do-while
                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A failed receive counts as one used attempt, and the same
                                    // telegram is sent again on the next pass.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error also uses up one attempt without calling
                                // Empfangen().
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port jumps the counter to 6, which ends the loop
                                // whenever maxVersuche is 5 or less.
                                iAnz = 6;
                                break;

                            // Any other send result leaves the counter unchanged, so that pass
                            // does not count toward maxVersuche.
                            default:
                                break;

                        }
                        // The pause follows every attempt, including the successful one, so each
                        // call takes at least 300 ms.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Leaves the loop right after the pause once a reply has arrived;
                            // otherwise the while condition decides whether to retry.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Records the method name together with the localized closed-port message from
                    // the resource manager.
                    m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenImpuls()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Any exception is caught and recorded with the same closed-port text as the else
                // branch, so the error info does not tell the two cases apart; bRet keeps the
                // value it had when the exception occurred.
                m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenImpuls()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only if Empfangen() returned true within the allowed attempts.
            return bRet;
        }

        /// <summary>
        /// Einrichten Ausgang Relaismode Inaktiv (A1, A2)
        /// Ausgang: --> ausgang
        /// </summary>
        /// <param name="ausgang">Quittung 10=Ausgang1 bzw. 32=Ausgang2</param>
        /// <returns>true = das Antworttelegramm wurde erfolgreich ausgewertet</returns>
        public bool B0xDC_AusgangRelaisKonfigEingebenInAktiv(AusgangsNummer ausgang)
        {
            // Remains false unless a reply arrives, and is returned unchanged from the catch
            // block.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // A closed port skips both the dialog update below and the transmission.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Same attempt counter as the other methods, starting at 1 and compared
                    // against maxVersuche.
                    int iAnz = 1;							// Schleifenzähler für error
                    #endregion

                    // The dialog mode field is set to Inaktiv before anything is sent, so it keeps
                    // that value even if the transmission fails. Any ausgang other than Ausgang1
                    // updates the A2 field.
                    if (AusgangsNummer.Ausgang1 == ausgang)
                    {
                        ALREREL_A1AusgangsModeDlg = AusgangsMode.Inaktiv;
                    }
                    else
                    {
                        ALREREL_A2AusgangsModeDlg = AusgangsMode.Inaktiv;
                    }

                    m_Befehl.Initialize();				// Sendebuffer löschen	
                    // The address goes in before the opcode at index 2.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    m_Befehl[2] = (byte)Opcode.AusgangsKonfiguration;				// 220
                    // Length 2 covers exactly the two payload bytes at indices 4 and 5: output
                    // number and mode.
                    m_Befehl[3] = (0x02);				// 2
                    m_Befehl[4] = (byte)ausgang;		// Ausgang

                    // Only the mode byte is sent; no range, relay mode or pulse values follow in
                    // this telegram.
                    m_Befehl[5] = (byte)AusgangsMode.Inaktiv;	// Inaktiv

                    // Logged before sending, like in the pulse method, so the trace does not prove
                    // the device accepted the change.
                    Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigEingebenInAktiv()"));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "SchalterMode", AusgangsMode.Inaktiv.ToString()));

                    // Retries on receive or send errors until a reply arrives or iAnz exceeds
                    // maxVersuche.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    // Success means a reply arrived; its bytes are not evaluated
                                    // here.
                                    bKommunikationOK = true;	// Abbruch für do-while
                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A missing or failed reply uses up one attempt.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error uses up one attempt.
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port during the loop sets the counter to 6 to end
                                // retrying.
                                iAnz = 6;
                                break;

                            // Other send results do not change the counter.
                            default:
                                break;

                        }
                        // Fixed 300 ms pause after each attempt, successful or not.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Exits after the first successful reply.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Error text for a port found closed before sending.
                    m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenInAktiv()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Exceptions are reported with the same closed-port text.
                m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenInAktiv()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only when a reply was received.
            return bRet;
        }

        /// <summary>
        /// Eingabe des Messbereichs für den Drucksensor
        /// </summary>
        /// <returns>true = das Antworttelegramm wurde erfolgreich ausgewertet</returns>
        public bool B0xDC_DrucktransmitterBereichEingeben()
        {
            // False unless a reply arrives within the allowed attempts.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // Nothing is sent when the port is closed.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Attempt counter compared against maxVersuche.
                    int iAnz = 1;							// Schleifenzähler für error
                    #endregion

                    m_Befehl.Initialize();				// Sendebuffer löschen	
                    // Address first, then opcode at index 2.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    // Reuses the output configuration opcode with the same payload length of 20
                    // bytes, but addresses Eingang1 instead of an output.
                    m_Befehl[2] = (byte)Opcode.AusgangsKonfiguration;			// 220
                    m_Befehl[3] = (0x14);			// 20
                    m_Befehl[4] = (byte)AusgangsNummer.Eingang1;			// Eingang

                    // Bytes 5 and 6 are sent as zero; only byte 7 carries a flag for this input.
                    m_Befehl[5] = (0x00);	// Sensor, Messgröße keine Bedeutung
                    m_Befehl[6] = (0x00);	// Messgröße keine Bedeutung
                    m_Befehl[7] = (0x20);	// Messbereich aktiv

                    // Messbereich C4, 0xC4
                    // Bit 6 Messbereich Endwert/Ausgang
                    SchreibeFloatInSendebuffer(ALREREL_DruckbereichVonDlg, 8); // 0, 1000 mbar
                    SchreibeFloatInSendebuffer(ALREREL_DruckbereichBisDlg, 12); 
                    SchreibeFloatInSendebuffer(ALREREL_DruckAnalogVonDlg, 16); // 3.5, 20.5
                    SchreibeFloatInSendebuffer(ALREREL_DruckAnalogBisDlg, 20); 

                    // The trace lists Druck as measured quantity although byte 6 of the telegram
                    // is zero; it is written before the send.
                    Trace.WriteLine(String.Format("{0,40}:", "DrucktransmitterBereichEingeben()"));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Eingang", AusgangsNummer.Eingang1.ToString()));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", Messgroesse.Druck.ToString()));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Druckbereich", ALREREL_DruckbereichVonDlg, ALREREL_DruckbereichBisDlg));
                    Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Ausgang", ALREREL_DruckAnalogVonDlg, ALREREL_DruckAnalogBisDlg));

                    // Same send, receive and retry sequence as the output methods.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    // A received reply counts as success without checking its
                                    // content.
                                    bKommunikationOK = true;	// Abbruch für do-while
                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A failed receive uses up one attempt.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error uses up one attempt.
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port ends the loop by jumping the counter to 6.
                                iAnz = 6;
                                break;

                            // Other send results leave the counter unchanged.
                            default:
                                break;

                        }
                        // The pause also follows the successful attempt.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Exit on the first reply.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Error recorded when the port is closed before sending.
                    m_LetzterFehler.SetFehlerInfo("DrucktransmitterBereichEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Exceptions share the closed-port error text.
                m_LetzterFehler.SetFehlerInfo("DrucktransmitterBereichEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only if a reply was received.
            return bRet;
        }
        #endregion

        #region B0xDD
        /// <summary>
        /// Konfiguration der Ausgang/-Relaisdaten für bestimmten Ausgang in TM auslesen und im Display ausgeben
        /// </summary>
        /// <param name="ausgang">Quittung 10=Ausgang1 bzw. 32=Ausgang2</param>
        /// <returns>true=Antwort erfolgreich empfangen</returns>
        public bool B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer ausgang)
        {
            // Set to true after any received reply has been evaluated, whatever mode byte it
            // holds.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // Nothing is requested when the port is closed.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Attempt counter for the retry loop.
                    int iAnz = 1;							// Schleifenzähler für error
                    #endregion

                    m_Befehl.Initialize();				// Sendebuffer löschen		
                    // The address precedes the opcode at index 2.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    // The read request carries a single payload byte at index 4, the output
                    // number, as stated by the length at index 3.
                    m_Befehl[2] = (0xDD);				// Messkanal lesen
                    m_Befehl[3] = (0x01);				// Länge Inhalt = 1
                    m_Befehl[4] = (byte)ausgang;		// Ausgang

                    // Each pass sends the request and, on a reply, parses m_Antwort right away
                    // inside the loop.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    bKommunikationOK = true;					// Abbruch für do-while
                                    // Reply byte 6 holds the output mode and selects which fields
                                    // are parsed. A value matching none of the cases leaves all TM
                                    // fields unchanged, but bRet is still set to true below.
                                    switch (m_Antwort[6])
                                    {
                                        #region Auswertung Ausgang
                                        // Modes 0x00 and 0x01 fill the A1 fields: the mode from
                                        // byte 6, the measured quantity from byte 8, and four
                                        // floats with the range at offsets 9 and 13 and the analog
                                        // span at 17 and 21. Byte 7 is not read in this case.
                                        case (0x00): // A1 Aus
                                        case (0x01): // A1 Aus invers
                                            ALREREL_A1AusgangsModeTM = (AusgangsMode)m_Antwort[6];
                                            ALREREL_A1MessgroesseTM = (Messgroesse)m_Antwort[8];
                                            ALREREL_A1MessbereichVonTM = LeseFloatAusEmpfangsbuffer(9);
                                            ALREREL_A1MessbereichBisTM = LeseFloatAusEmpfangsbuffer(13);
                                            ALREREL_A1AnalogVonTM = LeseFloatAusEmpfangsbuffer(17);
                                            ALREREL_A1AnalogBisTM = LeseFloatAusEmpfangsbuffer(21);

                                            // The trace is written only after a successful parse,
                                            // unlike the write methods, which log before sending.
                                            Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigAusgeben()"));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "AusgangMode", ALREREL_A1AusgangsModeTM.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A1MessgroesseTM.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A1MessbereichVonTM, ALREREL_A1MessbereichBisTM));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Analog", ALREREL_A1AnalogVonTM, ALREREL_A1AnalogBisTM));

                                            break;
                                        #endregion
                                        #region Auswertung Impuls
                                        // A pulse reply always fills the A2 and R2 fields, with
                                        // the range fixed to 0...0 to match what
                                        // B0xDC_AusgangRelaisKonfigEingebenImpuls sends. Pulse
                                        // width and value come from reply offsets 17 and 21; in
                                        // the send buffer they sit at 16 and 20.
                                        case (byte)AusgangsMode.Impuls: // Impuls
                                            ALREREL_A2AusgangsModeTM = (AusgangsMode)m_Antwort[6];
                                            ALREREL_R2RelaisModeTM = (RelaisMode)m_Antwort[7];
                                            ALREREL_A2MessgroesseTM = (Messgroesse)m_Antwort[8];
                                            // These values are set locally and not read from the
                                            // reply.
                                            ALREREL_A2MessbereichVonTM = 0f;
                                            ALREREL_A2MessbereichBisTM = 0f;
                                            ALREREL_A2ImpulsbreiteTM = LeseFloatAusEmpfangsbuffer(17);
                                            ALREREL_A2ImpulswertTM = LeseFloatAusEmpfangsbuffer(21);

                                            Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigAusgeben()"));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "AusgangMode", ALREREL_A2AusgangsModeTM.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", ALREREL_R2RelaisModeTM.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A2MessgroesseTM.ToString()));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A2MessbereichVonTM, ALREREL_A2MessbereichBisTM));
                                            Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Impuls", ALREREL_A2ImpulsbreiteTM, ALREREL_A2ImpulswertTM));

                                            break;
                                        #endregion
                                        #region Auswertung 2 Grenzwerte
                                        // The window mode holds two switch points, each with its
                                        // own hysteresis, and the output number decides whether
                                        // the A1/R1 or the A2/R2 fields are filled.
                                        case (byte)AusgangsMode.SchalterFenster: // 2 Grenzwerte
                                            // These locals are declared in this case section and
                                            // reused by the next one, because all sections of a C#
                                            // switch share one scope; the next case resets them
                                            // before use.
                                            float fVon = 0.0f;
                                            float fBis = 0.0f;
                                            float fBereich = 0.0f;
                                            float fHyst1 = 0.0f;
                                            float fHyst2 = 0.0f;

                                            if (AusgangsNummer.Ausgang1 == ausgang)
                                            {
                                                ALREREL_A1AusgangsModeTM = (AusgangsMode)m_Antwort[6];
                                                ALREREL_R1RelaisModeTM = (RelaisMode)m_Antwort[7];
                                                ALREREL_A1MessgroesseTM = (Messgroesse)m_Antwort[8];
                                                // Reply layout for this mode: range start at 9,
                                                // range end at 13, switch point 1 at 17, hysteresis
                                                // 1 at 21, switch point 2 at 25 and hysteresis 2 at
                                                // 29, each a 4-byte float.
                                                fVon = LeseFloatAusEmpfangsbuffer(9);
                                                fBis = LeseFloatAusEmpfangsbuffer(13);
                                                ALREREL_A1Schaltpunkt1TM = LeseFloatAusEmpfangsbuffer(17);
                                                fHyst1 = LeseFloatAusEmpfangsbuffer(21);
                                                ALREREL_A1Schaltpunkt2TM = LeseFloatAusEmpfangsbuffer(25);
                                                fHyst2 = LeseFloatAusEmpfangsbuffer(29);

                                                // The range width is needed to turn the absolute
                                                // hysteresis from the reply into a percentage of the
                                                // range.
                                                fBereich = fBis - fVon;
                                                ALREREL_A1MessbereichVonTM = fVon;
                                                ALREREL_A1MessbereichBisTM = fBis;
                                                // A zero-width range is replaced by 1, so the
                                                // division below cannot divide by zero; the
                                                // hysteresis then comes out as 100 times its
                                                // absolute value.
                                                fBereich = fBereich == 0 ? 1 : fBereich;
                                                // Converts to percent of the range. Example: range
                                                // 0...1000 and hysteresis 50 give 50 / (1000 / 100)
                                                // = 5, so 5 % is stored.
                                                ALREREL_A1Hysterese1TM = fHyst1 / (fBereich / 100);
                                                ALREREL_A1Hysterese2TM = fHyst2 / (fBereich / 100);

                                                Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigAusgeben()"));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "AusgangMode", ALREREL_A1AusgangsModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", ALREREL_R1RelaisModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A1MessgroesseTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A1MessbereichVonTM, ALREREL_A1MessbereichBisTM));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalter1", ALREREL_A1Schaltpunkt1TM, ALREREL_A1Hysterese1TM));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalter2", ALREREL_A1Schaltpunkt2TM, ALREREL_A1Hysterese2TM));
                                            }
                                            else
                                            {
                                                ALREREL_A2AusgangsModeTM = (AusgangsMode)m_Antwort[6];
                                                ALREREL_R2RelaisModeTM = (RelaisMode)m_Antwort[7];
                                                ALREREL_A2MessgroesseTM = (Messgroesse)m_Antwort[8];
                                                // Same offsets as the A1 branch; only the target
                                                // fields differ.
                                                fVon = LeseFloatAusEmpfangsbuffer(9);
                                                fBis = LeseFloatAusEmpfangsbuffer(13);
                                                ALREREL_A2Schaltpunkt1TM = LeseFloatAusEmpfangsbuffer(17);
                                                fHyst1 = LeseFloatAusEmpfangsbuffer(21);
                                                ALREREL_A2Schaltpunkt2TM = LeseFloatAusEmpfangsbuffer(25);
                                                fHyst2 = LeseFloatAusEmpfangsbuffer(29);

                                                // Same width calculation and zero guard as for A1,
                                                // here feeding the A2 percentages.
                                                fBereich = fBis - fVon;
                                                ALREREL_A2MessbereichVonTM = fVon;
                                                ALREREL_A2MessbereichBisTM = fBis;
                                                fBereich = fBereich == 0 ? 1 : fBereich;
                                                // Example: range 200...700 has width 500 and
                                                // hysteresis 25 gives 25 / 5 = 5 %.
                                                ALREREL_A2Hysterese1TM = fHyst1 / (fBereich / 100);
                                                ALREREL_A2Hysterese2TM = fHyst2 / (fBereich / 100);

                                                Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigAusgeben()"));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "AusgangMode", ALREREL_A2AusgangsModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", ALREREL_R2RelaisModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A2MessgroesseTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A2MessbereichVonTM, ALREREL_A2MessbereichBisTM));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalter1", ALREREL_A2Schaltpunkt1TM, ALREREL_A2Hysterese1TM));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalter2", ALREREL_A2Schaltpunkt2TM, ALREREL_A2Hysterese2TM));
                                            }
                                            break;
                                        #endregion
                                        #region Auswertung 1 Schaltpunkt
                                        // Hysteresis mode has a single switch point; only the
                                        // floats at 9, 13, 17 and 21 are read, and the bytes from
                                        // 25 on are ignored.
                                        case (byte)AusgangsMode.SchalterHysterese: // 1 Grenzwert
                                            // Reassigned here because the locals come from the
                                            // previous case section and are shared across the
                                            // switch.
                                            fVon = 0.0f;
                                            fBis = 0.0f;
                                            fBereich = 0.0f;
                                            fHyst1 = 0.0f;

                                            if (AusgangsNummer.Ausgang1 == ausgang)
                                            {
                                                ALREREL_A1AusgangsModeTM = (AusgangsMode)m_Antwort[6];
                                                ALREREL_R1RelaisModeTM = (RelaisMode)m_Antwort[7];
                                                ALREREL_A1MessgroesseTM = (Messgroesse)m_Antwort[8];
                                                fVon = LeseFloatAusEmpfangsbuffer(9);
                                                fBis = LeseFloatAusEmpfangsbuffer(13);
                                                ALREREL_A1Schaltpunkt1TM = LeseFloatAusEmpfangsbuffer(17);
                                                fHyst1 = LeseFloatAusEmpfangsbuffer(21);

                                                fBereich = fBis - fVon;
                                                ALREREL_A1MessbereichVonTM = fVon;
                                                ALREREL_A1MessbereichBisTM = fBis;
                                                // The zero-width guard also applies here, so a range
                                                // like 0...0 divides by 1 / 100 instead of zero.
                                                fBereich = fBereich == 0 ? 1 : fBereich;
                                                // Hysteresis is stored as a percentage of the range
                                                // width, the same conversion as in the window mode.
                                                ALREREL_A1Hysterese1TM = fHyst1 / (fBereich / 100);

                                                Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigAusgeben()"));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "AusgangMode", ALREREL_A1AusgangsModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", ALREREL_R1RelaisModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A1MessgroesseTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A1MessbereichVonTM, ALREREL_A1MessbereichBisTM));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalter", ALREREL_A1Schaltpunkt1TM, ALREREL_A1Hysterese1TM));
                                            }
                                            else
                                            {
                                                ALREREL_A2AusgangsModeTM = (AusgangsMode)m_Antwort[6];
                                                ALREREL_R2RelaisModeTM = (RelaisMode)m_Antwort[7];
                                                ALREREL_A2MessgroesseTM = (Messgroesse)m_Antwort[8];
                                                // Same reply offsets as the A1 branch, written into
                                                // the A2/R2 fields.
                                                fVon = LeseFloatAusEmpfangsbuffer(9);
                                                fBis = LeseFloatAusEmpfangsbuffer(13);
                                                ALREREL_A2Schaltpunkt1TM = LeseFloatAusEmpfangsbuffer(17);
                                                fHyst1 = LeseFloatAusEmpfangsbuffer(21);

                                                fBereich = fBis - fVon;
                                                ALREREL_A2MessbereichVonTM = fVon;
                                                ALREREL_A2MessbereichBisTM = fBis;
                                                fBereich = fBereich == 0 ? 1 : fBereich;
                                                // Example: range 0...10 and hysteresis 0.5 give 0.5
                                                // / 0.1 = 5 %.
                                                ALREREL_A2Hysterese1TM = fHyst1 / (fBereich / 100);

                                                Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigAusgeben()"));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "AusgangMode", ALREREL_A2AusgangsModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", ALREREL_R2RelaisModeTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", ALREREL_A2MessgroesseTM.ToString()));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A2MessbereichVonTM, ALREREL_A2MessbereichBisTM));
                                                Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalter", ALREREL_A2Schaltpunkt1TM, ALREREL_A2Hysterese1TM));
                                            }
                                            break;
                                        #endregion
                                    }
                                    // Reached for every received reply, including mode bytes
                                    // matched by no case.
                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A failed receive uses up one attempt, and the request is
                                    // sent again.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error uses up one attempt.
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port sets the counter to 6 to end the loop.
                                iAnz = 6;
                                break;

                            // Other send results do not count as an attempt.
                            default:
                                break;
                        }
                        // The pause follows each pass, including the successful one.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Exit once a reply has been parsed.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Error text when the port is closed before the request.
                    m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Exceptions, including any thrown while parsing the reply, are recorded with the
                // closed-port text and leave bRet false if they occur before it is set.
                m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only if a reply arrived and was parsed without an exception.
            return bRet;
        }

        /// <summary>
        /// Konfiguration der Druckbereichsdaten für bestimmten Eingangskanal in TM auslesen und im Display ausgeben
        /// </summary>
        /// <returns>true=Antwort erfolgreich empfangen</returns>
        public bool B0xDD_DrucktransmitterBereichAusgeben(AusgangsNummer ausgang)
        {
            // False unless a reply is received and parsed.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // No request is sent when the port is closed.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Attempt counter for the retry loop.
                    int iAnz = 1;						// Schleifenzähler für error
                    #endregion

                    m_Befehl.Initialize();				// Sendebuffer löschen		
                    // Address first, then opcode at index 2.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    // Same read opcode and one-byte payload as B0xDD_AusgangRelaisKonfigAusgeben;
                    // the caller selects the channel through ausgang.
                    m_Befehl[2] = 0xDD;					// Messkanal lesen
                    m_Befehl[3] = 0x01;					// Länge Inhalt = 1
                    m_Befehl[4] = (byte)ausgang;		// Ausgang

                    // Sends the request and parses the reply within the same pass.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    // Marks success before parsing; an exception while parsing is
                                    // handled by the catch, and bRet stays false.
                                    bKommunikationOK = true;	// Abbruch für do-while
                                    // Reads four floats at offsets 9, 13, 17 and 21 without
                                    // checking the mode byte at 6, matching the layout that
                                    // B0xDC_DrucktransmitterBereichEingeben writes at 8, 12, 16
                                    // and 20.
                                    ALREREL_DruckbereichVonTM = LeseFloatAusEmpfangsbuffer(9);
                                    ALREREL_DruckbereichBisTM = LeseFloatAusEmpfangsbuffer(13);
                                    ALREREL_DruckAnalogVonTM = LeseFloatAusEmpfangsbuffer(17);
                                    ALREREL_DruckAnalogBisTM = LeseFloatAusEmpfangsbuffer(21);

                                    // Logged only after all four values were read.
                                    Trace.WriteLine(String.Format("{0,40}:", "DrucktransmitterBereichAusgeben()"));
                                    Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Druckbereich", ALREREL_DruckbereichVonTM, ALREREL_DruckbereichBisTM));
                                    Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Analog", ALREREL_DruckAnalogVonTM, ALREREL_DruckAnalogBisTM));

                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A failed receive uses up one attempt.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error uses up one attempt.
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port ends the loop by setting the counter to 6.
                                iAnz = 6;
                                break;

                            // Other send results do not change the counter.
                            default:
                                break;

                        }
                        // Fixed 300 ms pause after each pass.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Exit on the first parsed reply.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Error recorded when the port is closed before sending.
                    m_LetzterFehler.SetFehlerInfo("DrucktransmitterBereichAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Exceptions share the closed-port message.
                m_LetzterFehler.SetFehlerInfo("DrucktransmitterBereichAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only if the reply was received and parsed.
            return bRet;
        }
        #endregion

        #region B0xE6
        /// <summary>
        /// Kommunikationsparameter ausgeben
        /// </summary>
        /// <returns>true=Daten erfolgreich ausgegeben</returns>
        public bool B0xE6_StandardBusprotokollAusgeben()
        {
            // False unless a reply is received and evaluated.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // Nothing is requested when the port is closed.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Attempt counter compared against maxVersuche.
                    int iAnz = 1;							// Schleifenzähler für error
                    #endregion

                    m_Befehl.Initialize();				// Sendebuffer löschen
                    // The address is written before the opcode at index 2.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    // Opcode and length header for the protocol query.
                    m_Befehl[2] = 0xE6;					// Standardbusprotokoll
                    m_Befehl[3] = 0x01;					// Länge

                    // The same send, receive and retry loop as in the other methods.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    // Reply byte 5 is evaluated right after a successful receive.
                                    bKommunikationOK = true;					// Abbruch für do-while
                                    // Auswertungen 
                                    switch (m_Antwort[5])
                                    {
                                        case 0xB5:
                                            ALREREL_BusprotokollTM = Busprotokoll.Modbus;
                                            break;
                                        case 0xB7:
                                            ALREREL_BusprotokollTM = Busprotokoll.MBus;
                                            break;
                                        // Any other code, including an unexpected reply, gives
                                        // KeinBus, and the method still returns true.
                                        default:
                                            ALREREL_BusprotokollTM = Busprotokoll.KeinBus;
                                            break;
                                    }
                                    // Trace line with the decoded protocol, written only after a
                                    // reply.
                                    Trace.WriteLine(String.Format("{0,40}: > {1,34} = '{2}'", "StandardBusprotokollAusgeben()", "Busprotokoll", ALREREL_BusprotokollTM));
                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A failed receive uses up one attempt.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error uses up one attempt.
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port sets the counter to 6 to end the loop.
                                iAnz = 6;
                                break;

                            // Other send results leave the counter unchanged.
                            default:
                                break;

                        }
                        // The pause also follows the successful pass.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Exit after the first evaluated reply.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Error text when the port is closed before sending.
                    m_LetzterFehler.SetFehlerInfo("StandardBusprotokollAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Exceptions are reported with the closed-port message.
                m_LetzterFehler.SetFehlerInfo("StandardBusprotokollAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only when a reply was received.
            return bRet;
        }
        #endregion

        #region B0xE2
        /// <summary>
        /// Kommunikationsparameter eingeben ALREREL
        /// </summary>
        /// <returns>true=Daten erfolgreich gesendet</returns>
        public bool B0xE2_KommunikationsparameterEingeben()
        {
            // False unless the device replies within the allowed attempts.
            bool bRet = false;      // Rückgabewert bei erfolgreichen Aktionen
            try
            {
                // Nothing is encoded or sent when the port is closed.
                if (m_Com.IsOpen == true)
                {
                    #region Variablendefinitionen
                    bool bKommunikationOK = false;		// für Schleifenabbruch
                    // Attempt counter compared against maxVersuche.
                    int iAnz = 1;							// Schleifenzähler für error
                    #endregion

                    m_Befehl.Initialize();				// Sendebuffer löschen
                    // Address first, then opcode at index 2.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);

                    // Length 1 announces the single packed parameter byte written at index 4
                    // below.
                    m_Befehl[2] = 0xE2;					// ALREREL-Bedingung schreiben
                    m_Befehl[3] = 0x01;					// Länge = 0x01

                    // Bit 2-0 und Bit 7:	Baudrate	// 600 = 001, Bit 7 = 1
                    //												1200 = 010, Bit 7 = 1
                    //												2400 = 011, Bit 7 = 1
                    //												4800 = 000
                    //												9600 = 001
                    //												19200 = 010
                    //												38400 = 011
                    //												57600 = 100
                    // Bit 4-3:	Parität					// Even = 11
                    //												Odd = 10
                    //												Keine = 01
                    // Bit 5	Stopbits				// 1 Stopbit = 0
                    //										    // 2 Stopbits = 1
                    System.Collections.BitArray bits = new BitArray(8, false);

                    // All eight bits start false, so a baud rate not listed here leaves bits 0 to
                    // 2 and bit 7 clear, which is the same pattern as 4800.
                    switch (ALREREL_BaudrateDlg)
                    {
                        // 600, 1200 and 2400 reuse the bit 2-0 patterns of 9600, 19200 and 38400
                        // and differ from them only by bit 7. Example: 600 alone gives 0x81, while
                        // 9600 alone gives 0x01.
                        case Baudrate.Baud600:
                            bits.Set(0, true);
                            bits.Set(1, false);
                            bits.Set(2, false);
                            bits.Set(7, true);
                            break;
                        case Baudrate.Baud1200:
                            bits.Set(0, false);
                            bits.Set(1, true);
                            bits.Set(2, false);
                            bits.Set(7, true);
                            break;
                        case Baudrate.Baud2400:
                            bits.Set(0, true);
                            bits.Set(1, true);
                            bits.Set(2, false);
                            bits.Set(7, true);
                            break;
                        case Baudrate.Baud4800:
                            bits.Set(0, false);
                            bits.Set(1, false);
                            bits.Set(2, false);
                            bits.Set(7, false);
                            break;
                        case Baudrate.Baud9600:
                            bits.Set(0, true);
                            bits.Set(1, false);
                            bits.Set(2, false);
                            bits.Set(7, false);
                            break;
                        case Baudrate.Baud19200:
                            bits.Set(0, false);
                            bits.Set(1, true);
                            bits.Set(2, false);
                            bits.Set(7, false);
                            break;
                        case Baudrate.Baud38400:
                            bits.Set(0, true);
                            bits.Set(1, true);
                            bits.Set(2, false);
                            bits.Set(7, false);
                            break;
                        // 57600 is the only rate that sets bit 2, giving pattern 100.
                        case Baudrate.Baud57600:
                            bits.Set(0, false);
                            bits.Set(1, false);
                            bits.Set(2, true);
                            bits.Set(7, false);
                            break;
                    }
                    // Parity lands in bits 4-3: None sets only bit 3 (01), Odd only bit 4 (10),
                    // Even both (11). Parity values not listed leave both bits at 00.
                    switch (ALREREL_ParitaetDlg)
                    {
                        case Parity.None:
                            bits.Set(3, true);
                            bits.Set(4, false);
                            break;
                        case Parity.Odd:
                            bits.Set(3, false);
                            bits.Set(4, true);
                            break;
                        case Parity.Even:
                            bits.Set(3, true);
                            bits.Set(4, true);
                            break;
                    }
                    // Stop bits use bit 5 alone: set for two and clear for one. A value that is
                    // neither leaves it clear, the same as one stop bit.
                    switch (ALREREL_StopbitsDlg)
                    {
                        case Stopbits.ONE:
                            bits.Set(5, false);
                            break;
                        case Stopbits.TWO:
                            bits.Set(5, true);
                            break;
                    }
                    // BitArray.CopyTo packs index 0 into the lowest bit of the byte. Example:
                    // 9600, Even and one stop bit set bits 0, 3 and 4, giving 1 + 8 + 16 = 25 =
                    // 0x19.
                    byte[] bytes = new byte[1];

                    bits.CopyTo(bytes, 0);
                    // The packed byte is the whole payload at index 4, matching the length 1 at
                    // index 3.
                    m_Befehl[4] = bytes[0];
                    // The format "X" has no zero padding, so a value such as 0x09 appears as "0x9"
                    // in the trace; the line is written before sending.
                    Trace.WriteLine(String.Format("{0,40}: {1,34} = '0x{2}'", "KommunikationsparameterEingeben()", "ALREREL-Kommunikationsparameter", bytes[0].ToString("X")));

                    // Sends the packed byte and retries until a reply arrives or the attempts run
                    // out.
                    do
                    {
                        switch (Senden())
                        {
                            // Sendevorgang erfolgreich
                            case SendenErg.csOK:
                                // Empfangsroutine erfolgreich
                                if (Empfangen() == true)
                                {
                                    // A received reply counts as success; its content is not
                                    // checked.
                                    bKommunikationOK = true;	// Abbruch für do-while
                                    bRet = true;
                                }
                                else // Empfangsroutine nicht erfolgreich
                                {
                                    // A failed receive uses up one attempt.
                                    iAnz++;
                                }
                                break;

                            // Ein Sendefehler ist aufgetreten             
                            case SendenErg.csComSenden:
                                // A send error uses up one attempt.
                                iAnz++;
                                break;

                            // Die Comm-Schnittstelle ist geschlossen          
                            case SendenErg.csComNichtOffen:
                                // A closed port sets the counter to 6 to end the loop.
                                iAnz = 6;
                                break;

                            // Other send results do not count as an attempt.
                            default:
                                break;

                        }
                        // Fixed 300 ms pause after each pass.
                        Thread.Sleep(300);
                        // Wenn kein Fehler aufgetreten ist, wird die do{}-Schleife beendet
                        if (bKommunikationOK == true)
                        {
                            // Exit after the first reply.
                            break;
                        }
                    }
                    while (iAnz <= maxVersuche);
                }
                else
                {
                    // Error text for a port found closed before sending.
                    m_LetzterFehler.SetFehlerInfo("KommunikationsparameterEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // Exceptions are recorded with the closed-port message.
                m_LetzterFehler.SetFehlerInfo("KommunikationsparameterEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }
            // True only if a reply was received.
            return bRet;
        }
        #endregion
    }
}
