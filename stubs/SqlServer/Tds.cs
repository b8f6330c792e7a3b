// Remplaçant de SQL Server (pas le vrai moteur) : lecture et écriture des flux TDS 7.4
// (paquets, types, jetons de réponse), d'après la spécification publique MS-TDS.
using System.Text;

namespace Belnotix.Stubs.SqlServer
{
    /// <summary>Codes des types TDS (MS-TDS 2.2.5.4)</summary>
    public static class TypeTds
    {
        /// <summary>
        /// Reads RPC parameters and bulk-load rows sent by a client, and writes TDS 7.4 response
        /// tokens, for a short list of integer, bit, float, datetime, character, binary, text and
        /// image types. Non-Unicode text is always decoded and encoded as code page 1252, and the
        /// collation bytes the client sends are skipped, whereas SQL Server uses each column's
        /// collation.
        /// </summary>
        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DATETIMN = 0x6F;
        public const byte BIGVARBIN = 0xA5, BIGVARCHR = 0xA7, BIGBINARY = 0xAD, BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF;
        public const byte IMAGE = 0x22, TEXT = 0x23, NTEXT = 0x63;
    }

    /// <summary>Colonne d'un résultat ou d'un flux (type TDS, longueur, collation)</summary>
    public sealed class Colonne
    {
        public string Nom = string.Empty;
        public byte Type;
        public int Longueur;
        public bool Long;
        public bool PointeurTexte;
        public string Table = string.Empty;

        public bool EstTexte => Type == TypeTds.BIGVARCHR || Type == TypeTds.BIGCHAR || Type == TypeTds.NVARCHAR || Type == TypeTds.NCHAR || Type == TypeTds.TEXT || Type == TypeTds.NTEXT;
        public bool EstUnicode => Type == TypeTds.NVARCHAR || Type == TypeTds.NCHAR || Type == TypeTds.NTEXT;
    }

    /// <summary>Lecture des valeurs d'un message reçu du client</summary>
    public sealed class Lecteur
    {
        public static readonly Encoding Cp1252;
        static Lecteur()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Cp1252 = Encoding.GetEncoding(1252);
        }

        readonly byte[] _octets;
        public int Position;

        public Lecteur(byte[] octets, int position = 0) { _octets = octets; Position = position; }

        public bool Fin => Position >= _octets.Length;
        public byte Octet() => _octets[Position++];
        public ushort UInt16() { ushort v = BitConverter.ToUInt16(_octets, Position); Position += 2; return v; }
        public int Int32() { int v = BitConverter.ToInt32(_octets, Position); Position += 4; return v; }
        public long Int64() { long v = BitConverter.ToInt64(_octets, Position); Position += 8; return v; }
        public byte[] Octets(int n) { byte[] v = new byte[n]; Array.Copy(_octets, Position, v, 0, n); Position += n; return v; }
        public string Ucs2(int caracteres) => Encoding.Unicode.GetString(Octets(caracteres * 2));
        public string BVarChar() => Ucs2(Octet());

        /// <summary>TYPE_INFO d'un paramètre RPC ou d'une colonne du COLMETADATA d'un flux BULK LOAD</summary>
        public Colonne TypeInfo(bool metaDonnees)
        {
            Colonne c = new Colonne { Type = Octet() };
            switch (c.Type)
            {
                case TypeTds.INTN: case TypeTds.BITN: case TypeTds.FLTN: case TypeTds.DATETIMN: c.Longueur = Octet(); break;
                case TypeTds.BIGVARCHR: case TypeTds.BIGCHAR: case TypeTds.NVARCHAR: case TypeTds.NCHAR:
                    c.Longueur = UInt16(); Octets(5); c.Long = c.Longueur == 0xFFFF; break;
                case TypeTds.BIGVARBIN: case TypeTds.BIGBINARY:
                    c.Longueur = UInt16(); c.Long = c.Longueur == 0xFFFF; break;
                case TypeTds.TEXT: case TypeTds.NTEXT: case TypeTds.IMAGE:
                    c.Longueur = Int32();
                    if (c.Type != TypeTds.IMAGE) Octets(5);
                    if (metaDonnees) Ucs2(UInt16());
                    c.PointeurTexte = metaDonnees;
                    break;
                // Any other type code throws NotSupportedException, while SQL Server also accepts
                // types such as decimal, uniqueidentifier and datetime2.
                default: throw new NotSupportedException(string.Format("Type TDS 0x{0:X2} non pris en charge", c.Type));
            }
            return c;
        }

        /// <summary>Valeur .NET d'un paramètre RPC ou d'une colonne d'une ligne reçue (null pour NULL)</summary>
        public object Valeur(Colonne c)
        {
            if (c.Long) return Plp(c);
            int n;
            switch (c.Type)
            {
                case TypeTds.TEXT: case TypeTds.NTEXT: case TypeTds.IMAGE:
                    if (c.PointeurTexte) { n = Octet(); if (n == 0) return null; Octets(n + 8); }
                    n = Int32(); if (n == -1) return null; break;
                case TypeTds.BIGVARCHR: case TypeTds.BIGCHAR: case TypeTds.NVARCHAR: case TypeTds.NCHAR: case TypeTds.BIGVARBIN: case TypeTds.BIGBINARY:
                    n = UInt16(); if (n == 0xFFFF) return null; break;
                default:
                    n = Octet(); if (n == 0) return null; break;
            }
            switch (c.Type)
            {
                case TypeTds.INTN: return n == 1 ? Octet() : n == 2 ? (short)UInt16() : n == 4 ? Int32() : Int64();
                case TypeTds.BITN: return Octet() != 0;
                case TypeTds.FLTN: return n == 4 ? BitConverter.Int32BitsToSingle(Int32()) : BitConverter.Int64BitsToDouble(Int64());
                case TypeTds.DATETIMN: return n == 4 ? new DateTime(1900, 1, 1).AddDays(UInt16()).AddMinutes(UInt16()) : DateTimeTds(Int32(), Int32());
            }
            return Decoder(c, Octets(n));
        }

        object Plp(Colonne c)
        {
            long total = Int64();
            if (total == -1) return null;
            MemoryStream flux = new MemoryStream();
            for (int n = Int32(); n != 0; n = Int32()) flux.Write(Octets(n), 0, n);
            return Decoder(c, flux.ToArray());
        }

        /// <summary>Chaîne (UCS-2 ou page de code 1252 de la collation du serveur) ou octets</summary>
        static object Decoder(Colonne c, byte[] octets) => c.EstTexte ? (c.EstUnicode ? Encoding.Unicode.GetString(octets) : Cp1252.GetString(octets)) : octets;

        static DateTime DateTimeTds(int jours, int trois100emes) => new DateTime(1900, 1, 1).AddDays(jours).AddMilliseconds(Math.Round(trois100emes * 10 / 3.0));
    }

    /// <summary>Écriture des jetons d'une réponse TDS (MS-TDS 2.2.7)</summary>
    public sealed class Ecrivain
    {
        public const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        readonly MemoryStream _flux = new MemoryStream();
        int _dernierDone = -1;

        public byte[] Contenu => _flux.ToArray();
        public void Octet(byte v) => _flux.WriteByte(v);
        public void Octets(byte[] v) => _flux.Write(v, 0, v.Length);
        public void UInt16(int v) => Octets(BitConverter.GetBytes((ushort)v));
        public void Int32(int v) => Octets(BitConverter.GetBytes(v));
        public void Int64(long v) => Octets(BitConverter.GetBytes(v));
        public void BVarChar(string v) { Octet((byte)v.Length); Octets(Encoding.Unicode.GetBytes(v)); }
        public void UsVarChar(string v) { UInt16(v.Length); Octets(Encoding.Unicode.GetBytes(v)); }

        /// <summary>Jeton de longueur USHORT : le contenu est écrit par le délégué</summary>
        void AvecLongueur(byte jeton, Action<Ecrivain> contenu)
        {
            Ecrivain e = new Ecrivain();
            contenu(e);
            Octet(jeton);
            UInt16(e.Contenu.Length);
            Octets(e.Contenu);
        }

        public void EnvChange(byte type, string nouveau, string ancien) => AvecLongueur(0xE3, e => { e.Octet(type); e.BVarChar(nouveau); e.BVarChar(ancien); });

        public void EnvChangeCollation() => AvecLongueur(0xE3, e => { e.Octet(7); e.Octet(5); e.Octets(Collation); e.Octet(0); });

        public void LoginAck() => AvecLongueur(0xAD, e =>
        {
            e.Octet(1);
            e.Octets(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            e.BVarChar("Microsoft SQL Server");
            // The product name and version bytes are fixed, while SQL Server reports its own.
            e.Octets(new byte[] { 15, 0, 7, 208 });
        });

        public void Erreur(int numero, byte classe, string message) => AvecLongueur(0xAA, e =>
        {
            e.Int32(numero); e.Octet(1); e.Octet(classe);
            // The state is always 1, the server name is fixed, the procedure name is empty and the
            // line number is 1, whereas SQL Server reports the real values for the error.
            e.UsVarChar(message); e.BVarChar("SqlServer"); e.BVarChar(string.Empty); e.Int32(1);
        });

        public void ReturnStatus(int valeur) { Octet(0x79); Int32(valeur); }

        public void Done(byte jeton, ushort etat, long? lignes, byte commande = 0)
        {
            Octet(jeton);
            _dernierDone = (int)_flux.Position;
            UInt16(etat | (lignes.HasValue ? DONE_COUNT : 0));
            UInt16(commande);
            Int64(lignes ?? 0);
        }

        /// <summary>Le dernier DONE écrit clôt la réponse ; sans DONE, un DONE final est ajouté</summary>
        public void Terminer()
        {
            if (_dernierDone < 0) { Done(0xFD, 0, null); }
            byte[] octets = _flux.GetBuffer();
            octets[_dernierDone] &= unchecked((byte)~DONE_MORE);
        }

        /// <summary>Retire ce qui suit le dernier DONE complet (instruction interrompue par une erreur)</summary>
        public void Annuler() => _flux.SetLength(_dernierDone < 0 ? 0 : _dernierDone + 12);

        public void ColMetaData(IList<Colonne> colonnes)
        {
            Octet(0x81);
            UInt16(colonnes.Count);
            foreach (Colonne c in colonnes)
            {
                // Every column gets user type 0 and the same flags, whereas SQL Server sets them
                // per column.
                Int32(0);
                UInt16(0x0009); // nullable, updatable inconnu
                Octet(c.Type);
                // Only INTN, BITN, FLTN, DATETIMN, BIGVARCHR, BIGVARBIN and IMAGE get type details
                // here, while SQL Server describes every type it returns.
                switch (c.Type)
                {
                    case TypeTds.INTN: case TypeTds.BITN: case TypeTds.FLTN: case TypeTds.DATETIMN: Octet((byte)c.Longueur); break;
                    case TypeTds.BIGVARCHR: UInt16(c.Longueur); Octets(Collation); break;
                    case TypeTds.BIGVARBIN: UInt16(c.Longueur); break;
                    case TypeTds.IMAGE:
                        Int32(int.MaxValue);
                        Octet(1); UsVarChar(c.Table);
                        break;
                }
                BVarChar(c.Nom);
            }
        }

        public void Ligne(IList<Colonne> colonnes, object[] valeurs)
        {
            Octet(0xD1);
            for (int i = 0; i < colonnes.Count; i++)
            {
                Colonne c = colonnes[i];
                object v = valeurs[i];
                if (c.Type == TypeTds.BIGVARCHR || c.Type == TypeTds.BIGVARBIN)
                {
                    if (v == null) { UInt16(0xFFFF); continue; }
                    byte[] octets = v as byte[] ?? Lecteur.Cp1252.GetBytes((string)v);
                    UInt16(octets.Length); Octets(octets);
                }
                else if (c.Type == TypeTds.IMAGE)
                {
                    if (v == null) { Octet(0); continue; }
                    byte[] octets = (byte[])v;
                    // The text pointer and timestamp are all zeros, unlike SQL Server, which sends
                    // real ones.
                    Octet(16); Octets(new byte[16]); Octets(new byte[8]);
                    Int32(octets.Length); Octets(octets);
                }
                else if (v == null) Octet(0);
                else
                {
                    Octet((byte)c.Longueur);
                    switch (c.Type)
                    {
                        case TypeTds.INTN:
                            long n = Convert.ToInt64(v);
                            if (c.Longueur == 8) Int64(n); else if (c.Longueur == 4) Int32((int)n); else if (c.Longueur == 2) UInt16((int)n); else Octet((byte)n);
                            break;
                        case TypeTds.BITN: Octet((bool)v ? (byte)1 : (byte)0); break;
                        case TypeTds.FLTN:
                            if (c.Longueur == 4) Int32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); else Int64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v)));
                            break;
                        case TypeTds.DATETIMN:
                            DateTime d = (DateTime)v;
                            TimeSpan ecart = d - new DateTime(1900, 1, 1);
                            Int32((int)Math.Floor(ecart.TotalDays));
                            Int32((int)Math.Round(ecart.Subtract(TimeSpan.FromDays(Math.Floor(ecart.TotalDays))).TotalMilliseconds * 3 / 10));
                            break;
                    }
                }
            }
        }
    }
}
