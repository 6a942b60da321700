/*
 * Builds a read-only address entity from a dynamic database row. The private constructor creates
 * the wrapped Adresse and hands the row to the inherited LoadFromDb, and PopulateFromDb is the
 * override that maps the row's columns. Some columns go into the wrapped Adresse, whose raw and
 * formatted values this class passes straight through. The coding fields (street number parts,
 * department, INSEE, Cedex, country code) are kept as this class's own properties. The entity's
 * identity is built from the parent id, table type and address type read from the same row.
 */
namespace Lordaren.Elevage.Octagri.Entities
{
    using GallaTor.Domain.Entities;
    using Lordaren.Core;
    using Lordaren.Elevage.Octagri.StrongIds;

    public sealed class AdresseOctagri : Entity<AdresseOctagriId, AdresseOctagri>, IAdresse
    {
        /// <summary>
        /// Holds the values behind every property that reads through to Adresse; it is filled only
        /// through its setters in PopulateFromDb.
        /// </summary>
        private readonly Adresse _adresse;
        
        private AdresseOctagri(dynamic model)
            : base()
        {
            // PopulateFromDb writes into this object, so it has to exist before the row is loaded;
            // assigning it after LoadFromDb would leave the setters calling into null.
            _adresse = new Adresse();

            LoadFromDb(model);
        }

        #region Properties

        public string Destinataire1 => _adresse.Destinataire1;

        public string Destinataire2 => _adresse.Destinataire2;

        public string ComplementAdresse => _adresse.ComplementAdresse;

        /// <summary>
        /// Properties with private setters are stored on this class, not in the wrapped Adresse,
        /// and are assigned only while the row is populated.
        /// </summary>
        public string NumeroVoie { get; private set; }

        public string Repetition { get; private set; }

        public string RepetitionLibelle { get; private set; }

        public string TypeVoie { get; private set; }

        public string TypeVoieLibelle { get; private set; }

        public string IntituleVoie { get; private set; }

        public string DistributionSpeciale => _adresse.DistributionSpeciale;

        public string CodeDepartement { get; private set; }

        public string CodePostal => _adresse.CodePostal;

        public string CommuneEtrangere { get; private set; }

        public string CodeCommune { get; private set; }

        public string CommuneLibelle { get; private set; }

        public string Insee { get; private set; }

        public string CodePays { get; private set; }

        public string Pays => _adresse.Pays;

        public string Cedex { get; private set; }

        public string CodeCedex { get; private set; }

        public string CodeCedexLibelle { get; private set; }

        public string AncienCodeInsee { get; private set; }

        public string AdresseVoie => _adresse.AdresseVoie;

        public string Commune => _adresse.Commune;

        public string CodePostalCommune => _adresse.CodePostalCommune;

        public string Telephone1 => _adresse.Telephone1;

        public string Telephone1Formatted => _adresse.Telephone1Formatted;

        public string Telephone2 => _adresse.Telephone2;

        public string Telephone2Formatted => _adresse.Telephone2Formatted;

        public string Fax => _adresse.Fax;

        public string FaxFormatted => _adresse.FaxFormatted;

        public string Mail => _adresse.Mail;

        public string AdresseSeuleFormatted => _adresse.AdresseSeuleFormatted;

        public string AdresseCompleteFormatted => _adresse.AdresseCompleteFormatted;

        public string AdresseCompleteAvecPaysFormatted => _adresse.AdresseCompleteAvecPaysFormatted;

        public string AdresseCompleteTelFaxFormatted => _adresse.AdresseCompleteTelFaxFormatted;

        public string AdresseCompleteAvecPaysTelFaxFormatted => _adresse.AdresseCompleteAvecPaysTelFaxFormatted;

        public string NomContact => _adresse.NomContact;

        public string TelephonesFaxFormatted => _adresse.TelephonesFaxFormatted;

        public string TelephonesFormatted => _adresse.TelephonesFormatted;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Delegates entirely to the wrapped Adresse, which never receives the locally stored
        /// fields such as Insee, CodeCedex or NumeroVoie, so these do not take part in the
        /// comparison.
        /// </summary>
        public bool CompareAdresse(IAdresse otherAdresse)
        {
            return _adresse.CompareAdresse(otherAdresse);
        }
        
        /// <summary>
        /// The dynamic row must expose every column read below; a missing member or a value that
        /// cannot convert fails at run time through the dynamic binder.
        /// </summary>
        protected override AdresseOctagriId PopulateFromDb(dynamic poco, string typeName)
        {
            var parentId = (string)poco.OctParentId;
            // Explicit casts from dynamic; the two enum casts turn the stored numeric values into
            // the corresponding enum members.
            var typeTable = (OctagriTableType)poco.TypeTable;
            var typeAdresse = (OctagriAdresseType)poco.TypeAdresse;

            _adresse.SetDestinataire1(poco.OctDestinataire1);
            _adresse.SetDestinataire2(poco.OctDestinataire2);
            _adresse.SetComplementAdresse(poco.OctCpltAdr);
            NumeroVoie = poco.OctNumVoie;
            Repetition = poco.OctRep;
            RepetitionLibelle = poco.OctRepLibelle;
            TypeVoie = poco.OctTypeVoie;
            TypeVoieLibelle = poco.OctTypeVoieLibelle;
            IntituleVoie = poco.OctIntituleVoie;
            _adresse.SetDistributionSpeciale(poco.OctDistSpec);
            CodeDepartement = poco.OctCodeDepartement;
            _adresse.SetCodePostal(poco.OctCP);
            CommuneEtrangere = poco.OctCommuneEtrangere;
            CodeCommune = poco.OctCommune;
            CommuneLibelle = poco.OctCommuneLibelle;
            Insee = poco.OctInsee;
            // The country code stays on this class while the label column goes to the wrapped
            // Adresse, so Pays returns the label, not the code.
            CodePays = poco.OctPays;
            _adresse.SetPays(poco.OctPaysLibelle);
            Cedex = poco.OctCedex;
            CodeCedex = poco.OctCodeCedex;
            CodeCedexLibelle = poco.OctCodeCedexLibelle;
            AncienCodeInsee = poco.OctAncienCodeInsee;
            // These two columns have no Oct prefix and feed AdresseVoie and Commune, kept apart
            // from CommuneLibelle and IntituleVoie stored above.
            _adresse.SetAdresseVoie(poco.Adresse);
            _adresse.SetCommune(poco.Commune);

            // The id comes from three row values together, parent id, table type and address type,
            // rather than from one key column.
            return new AdresseOctagriId(parentId, typeTable, typeAdresse);
        }

        #endregion Methods
    }
}
