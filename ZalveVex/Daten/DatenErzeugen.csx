// Erzeugt die verschlüsselten Datendateien neu aus ihren XML-Quellen, mit XmlTool.SchreibeXmlDatei / MedTool.SchreibeMedium:
//   CFG.xml -> CFG.dat, NormDat.xml -> NormDat.dat, Modell.xml -> Modell.dat, OEM.xml -> OEM.dat, Medien/*.xml -> Medien/*.mdm,
//   und das Beispiel-Paket Beispiel.xml -> Beispiel.fpp
// Aufruf im Ordner ZalveVex/Daten, nach dem Bauen der Bibliothek:
//   csharp -r:../../ALREREL/bin/Debug/net48/ALREREL.dll DatenErzeugen.csx
foreach (string name in new string[] { "CFG", "NormDat", "Modell", "OEM" })
{
	Console.WriteLine("{0}.dat: {1}", name, new XMLcryp.XmlTool().SchreibeXmlDatei(name + ".xml", name + ".dat"));
}
Console.WriteLine("Beispiel.fpp: {0}", new XMLcryp.XmlTool().SchreibeXmlDatei("Beispiel.xml", "Beispiel.fpp"));
foreach (string quelle in System.IO.Directory.GetFiles("Medien", "*.xml"))
{
	Console.WriteLine("{0}: {1}", System.IO.Path.ChangeExtension(quelle, ".mdm"), new Medium.MedTool().SchreibeMedium(quelle, System.IO.Path.ChangeExtension(quelle, ".mdm")));
}
