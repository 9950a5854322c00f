namespace ALREREL {
    // Struktur für die Fehlerinformation
    public struct FehlerInfo {
        public string strFunktion;
        public string strMeldung;
        public string strBefehl;


        // Methode um alle Werte zu setzen
        public void SetFehlerInfo(string funktion, string meldung) {
            strFunktion = funktion;
            strMeldung = meldung;
            strBefehl = "";
        }

        // Methode um alle Werte zu setzen
        public void SetFehlerInfo(string funktion, string meldung, byte[] befehl) {
            SetFehlerInfo(funktion, meldung);
            // So weit übertragen wie das totale Kommando geht
            int len = 2; // 02h Prefix, 03h Postfix
            len++;       // Befehl
            len++;
            // befehl needs at least four bytes, or this read throws; a value of 4 here gives len
            // 9.
            len += befehl[3];    // Länge der Parameter
            len++;       // CRC

            // Clamp to the array size so an oversized length byte only shortens the dump.
            if(len > befehl.GetUpperBound(0) + 1) {
                len = befehl.GetUpperBound(0) + 1;
            }


            strBefehl = "Dump:";
            for(int i = befehl.GetLowerBound(0); i < len; i++) {
                strBefehl += " " + (((byte) befehl.GetValue(i)).ToString("X2"));
            }
        }

    }
}
