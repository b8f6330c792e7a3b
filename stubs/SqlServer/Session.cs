// Remplaçant de SQL Server (pas le vrai moteur) : une connexion TDS d'un client
// (pré-login sans chiffrement, login SQL, lots SQL, RPC sp_executesql, BULK LOAD, attention).
using System.Net.Sockets;
using System.Text;

namespace Belnotix.Stubs.SqlServer
{
    public sealed class Session
    {
        const byte LOT = 0x01, RPC = 0x03, REPONSE = 0x04, ATTENTION = 0x06, BULK = 0x07, LOGIN7 = 0x10, PRELOGIN = 0x12;

        readonly TcpClient _client;
        readonly NetworkStream _flux;
        readonly Moteur _moteur;
        int _taillePaquet = 4096;
        byte _numeroPaquet;
        string _baseLogin;

        public Session(TcpClient client, string dossier)
        {
            _client = client;
            _flux = client.GetStream();
            _moteur = new Moteur(dossier);
        }

        public void Servir()
        {
            try
            {
                byte type, etat;
                byte[] donnees;
                while (LireMessage(out type, out etat, out donnees))
                {
                    // Bits 0x08 and 0x10 of the status byte ask for a connection reset, and the
                    // reset done here is only what Moteur.Reinitialiser restores.
                    if ((etat & 0x18) != 0 && _baseLogin != null) _moteur.Reinitialiser(_baseLogin);
                    switch (type)
                    {
                        case PRELOGIN: Envoyer(PreLogin()); break;
                        // The password is never read, and any user name is accepted.
                        case LOGIN7: if (!Login(donnees)) return; break;
                        case LOT: Envoyer(Lot(donnees)); break;
                        case RPC: Envoyer(Rpc(donnees)); break;
                        case BULK: Envoyer(Bulk(donnees)); break;
                        // A batch runs to its end before the next message is read, so an attention
                        // cancels nothing here and only gets its acknowledging DONE.
                        case ATTENTION: Envoyer(Final(e => e.Done(0xFD, Ecrivain.DONE_ATTN, null))); break;
                        // Any other message type, such as a transaction manager request, ends the
                        // session with no reply, where SQL Server would answer it.
                        default: return;
                    }
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            finally
            {
                _moteur.Dispose();
                _client.Close();
            }
        }

        bool LireMessage(out byte type, out byte etat, out byte[] donnees)
        {
            MemoryStream message = new MemoryStream();
            type = etat = 0;
            byte[] entete = new byte[8];
            for (bool premier = true; ; premier = false)
            {
                if (!LireTout(entete)) { donnees = null; return false; }
                if (premier) { type = entete[0]; etat = entete[1]; }
                byte[] corps = new byte[((entete[2] << 8) | entete[3]) - 8];
                if (!LireTout(corps)) { donnees = null; return false; }
                message.Write(corps, 0, corps.Length);
                if ((entete[1] & 0x01) != 0) break;
            }
            donnees = message.ToArray();
            return true;
        }

        bool LireTout(byte[] tampon)
        {
            for (int lu = 0, n; lu < tampon.Length; lu += n)
            {
                n = _flux.Read(tampon, lu, tampon.Length - lu);
                if (n == 0) return false;
            }
            return true;
        }

        void Envoyer(byte[] donnees)
        {
            int taille = _taillePaquet - 8;
            for (int debut = 0; debut < donnees.Length || debut == 0; debut += taille)
            {
                int n = Math.Min(taille, donnees.Length - debut);
                bool dernier = debut + n >= donnees.Length;
                byte[] paquet = new byte[n + 8];
                paquet[0] = REPONSE;
                paquet[1] = (byte)(dernier ? 1 : 0);
                paquet[2] = (byte)((n + 8) >> 8);
                paquet[3] = (byte)(n + 8);
                // The SPID field is the same for every session in this stub.
                paquet[5] = 51;
                paquet[6] = ++_numeroPaquet;
                Array.Copy(donnees, debut, paquet, 8, n);
                _flux.Write(paquet, 0, paquet.Length);
                if (dernier) break;
            }
        }

        static byte[] Final(Action<Ecrivain> contenu)
        {
            Ecrivain e = new Ecrivain();
            contenu(e);
            e.Terminer();
            return e.Contenu;
        }

        /// <summary>Réponse PRELOGIN : version 15.0, chiffrement non pris en charge, instance par défaut, pas de MARS</summary>
        static byte[] PreLogin()
        {
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            MemoryStream flux = new MemoryStream();
            int position = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                flux.Write(new byte[] { (byte)i, (byte)(position >> 8), (byte)position, 0, (byte)options[i].Length }, 0, 5);
                position += options[i].Length;
            }
            flux.WriteByte(0xFF);
            foreach (byte[] option in options) flux.Write(option, 0, option.Length);
            return flux.ToArray();
        }

        /// <summary>LOGIN7 : utilisateur et mot de passe acceptés, la base demandée doit exister</summary>
        bool Login(byte[] d)
        {
            string Champ(int position) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, position), BitConverter.ToUInt16(d, position + 2) * 2);
            string utilisateur = Champ(40);
            string nomBase = Champ(68);
            if (nomBase.Length == 0) nomBase = "master";
            if (!Moteur.Existe(_moteur.Dossier, nomBase))
            {
                Envoyer(Final(e =>
                {
                    e.Erreur(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", nomBase));
                    e.Erreur(18456, 14, string.Format("Login failed for user '{0}'.", utilisateur));
                    e.Done(0xFD, Ecrivain.DONE_ERROR, null);
                }));
                return false;
            }
            _moteur.Ouvrir(nomBase);
            _baseLogin = nomBase;
            int taille = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
            Envoyer(Final(e =>
            {
                e.EnvChange(1, nomBase, "master");
                e.EnvChangeCollation();
                e.EnvChange(2, "us_english", string.Empty);
                e.LoginAck();
                e.EnvChange(4, taille.ToString(), "4096");
                e.Done(0xFD, 0, null);
            }));
            _taillePaquet = taille;
            return true;
        }

        static int SauterEntetes(byte[] d) => BitConverter.ToInt32(d, 0);

        byte[] Lot(byte[] d)
        {
            int debut = SauterEntetes(d);
            string texte = Encoding.Unicode.GetString(d, debut, d.Length - debut);
            return Executer(e => _moteur.Executer(texte, null, e, 0xFD), e => e.Terminer());
        }

        /// <summary>RPC : seul sp_executesql (ProcID 10 ou par son nom) est attendu</summary>
        byte[] Rpc(byte[] d)
        {
            Lecteur l = new Lecteur(d, SauterEntetes(d));
            ushort longueurNom = l.UInt16();
            // Procedure ids other than 10 become '?' and then fail with 2812, even for procedures
            // that SQL Server knows.
            string procedure = longueurNom == 0xFFFF ? (l.UInt16() == 10 ? "sp_executesql" : "?") : l.Ucs2(longueurNom);
            l.UInt16();
            List<KeyValuePair<string, object>> parametres = new List<KeyValuePair<string, object>>();
            while (!l.Fin)
            {
                string nom = l.BVarChar();
                l.Octet();
                Colonne type = l.TypeInfo(false);
                parametres.Add(new KeyValuePair<string, object>(nom, l.Valeur(type)));
            }
            return Executer(e =>
            {
                if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    throw new ErreurSql(2812, 16, string.Format("Could not find stored procedure '{0}'.", procedure));
                Dictionary<string, object> valeurs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // The first two parameters are the statement and its declaration list. The
                // declarations are not checked, and the values are bound by name only.
                foreach (KeyValuePair<string, object> p in parametres.Skip(2)) valeurs[p.Key] = p.Value;
                _moteur.Executer((string)parametres[0].Value, valeurs, e, 0xFF);
            }, e => { e.ReturnStatus(0); e.Done(0xFE, 0, null); });
        }

        /// <summary>BULK LOAD : COLMETADATA, lignes puis DONE, insérés dans la table annoncée par « insert bulk »</summary>
        byte[] Bulk(byte[] d)
        {
            return Executer(e =>
            {
                Lecteur l = new Lecteur(d);
                List<Colonne> colonnes = new List<Colonne>();
                List<object[]> lignes = new List<object[]>();
                for (byte jeton = l.Octet(); jeton != 0xFD; jeton = l.Octet())
                {
                    if (jeton == 0x81)
                    {
                        for (int n = l.UInt16(); n > 0; n--)
                        {
                            l.Int32(); l.UInt16();
                            Colonne c = l.TypeInfo(true);
                            c.Nom = l.BVarChar();
                            colonnes.Add(c);
                        }
                    }
                    else if (jeton == 0xD1) lignes.Add(colonnes.Select(c => l.Valeur(c)).ToArray());
                    else throw new InvalidDataException(string.Format("Jeton 0x{0:X2} inattendu dans le flux BULK", jeton));
                }
                e.Done(0xFD, 0, _moteur.InsererBulk(colonnes, lignes));
            }, e => e.Terminer());
        }

        /// <summary>Exécute une requête ; une erreur SQL devient un jeton ERROR suivi d'un DONE en erreur</summary>
        static byte[] Executer(Action<Ecrivain> execution, Action<Ecrivain> fin)
        {
            Ecrivain e = new Ecrivain();
            try
            {
                execution(e);
                fin(e);
            }
            catch (Exception ex)
            {
                // Any exception other than ErreurSql goes out as error 50000 of class 16.
                ErreurSql erreur = ex as ErreurSql ?? new ErreurSql(50000, 16, ex.Message);
                e.Annuler();
                e.Erreur(erreur.Numero, erreur.Classe, erreur.Message);
                e.Done(0xFD, Ecrivain.DONE_ERROR, null);
                e.Terminer();
            }
            return e.Contenu;
        }
    }
}
