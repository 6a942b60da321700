/*
 * Represents a read-only enterprise record whose values come only from a database model handed in
 * as a dynamic object. The private constructor passes that model to the inherited LoadFromDb, and
 * the PopulateFromDb override copies its columns into the properties and returns the identifier.
 * Because every setter is private, the values change only through this class's own code once
 * loading is done.
 */
using System;
using GallaTor.Domain.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Entities
{
    public sealed class EntrepriseOctagri : Entity<EntrepriseOctagriId, EntrepriseOctagri>, IOctagriUpdateInfo
    {
        /// <summary>
        /// Being private, this constructor can be reached only through this class's own members or
        /// reflection, so ordinary callers cannot create an empty instance.
        /// </summary>
        private EntrepriseOctagri(dynamic model)
        {
            LoadFromDb(model);
        }

        public string CodeOctagri { get; private set; }
        public string Siren { get; private set; }
        public string Numagrin { get; private set; }
        public string NumeroDetenteur { get; private set; }
        public string CleRdo { get; private set; }
        public string CodeInterne { get; private set; }
        public string TelephoneFixe { get; private set; }
        public string Fax { get; private set; }
        public string TelephoneMobile { get; private set; }
        public string Mail { get; private set; }
        public string Denomination { get; private set; }
        public string DenominationCourte { get; private set; }
        public string FormeJuridique { get; private set; }
        public string FormeJuridiqueLibelle { get; private set; }
        public DateTime? DateCreationEntreprise { get; private set; }
        public DateTime? DateCessationJuridique { get; private set; }
        public DateTime? DateCessationEconomique { get; private set; }
        public DateTime? DateCessation { get; private set; }
        public string StatutFiche { get; private set; }
        public string StatutFicheLibelle { get; private set; }
        public bool EstActif { get; private set; }
        public ActeurOctagriId IdUserCreation { get; private set; }
        public DateTime DateCreation { get; private set; }
        public ActeurOctagriId IdUserModification { get; private set; }
        public DateTime DateModification { get; private set; }
        public string CodeApe { get; private set; }
        public string CodeApeLibelle { get; private set; }
        public AdresseOctagri AdresseJuridiqueOctagri { get; private set; }
        public AdresseOctagri AdresseCorrespondanceOctagri { get; private set; }
        public AdresseOctagri AdresseFacturationOctagri { get; private set; }
        public AdresseOctagri AdresseLivraisonOctagri { get; private set; }
        /// <summary>
        /// This is computed from Id on each access rather than stored, so it reflects whatever Id
        /// the load assigned.
        /// </summary>
        public Uri LienHttpOctagri => OctagriUriBuilder.BuildEnterpriseUri(Id);

        #region Access DB

        /// <summary>
        /// Each poco member is bound at runtime, so a renamed column or an incompatible type fails
        /// when this runs, not when it compiles.
        /// </summary>
        protected override EntrepriseOctagriId PopulateFromDb(dynamic poco, string typeName)
        {
            CodeOctagri               = poco.EntCodeId;
            Siren                     = poco.EntSiren;
            Numagrin                  = poco.EntNumagrin;
            NumeroDetenteur           = poco.EntNumDet;
            CleRdo                    = poco.EntCleRdo;
            CodeInterne               = poco.EntCodeInt;
            TelephoneFixe             = poco.EntPhone;
            Fax                       = poco.EntFax;
            TelephoneMobile           = poco.EntMobPrinc;
            Mail                      = poco.EntAdrMailPrinc;
            Denomination              = poco.EntCorpName;
            DenominationCourte        = poco.EntShortCorpName;
            FormeJuridique            = poco.EntFormeJur;
            FormeJuridiqueLibelle     = poco.EntFormeJurLibelle;
            DateCreationEntreprise    = poco.EntDateCreaEnt;
            DateCessationJuridique    = poco.EntDateCessJur;
            DateCessationEconomique   = poco.EntDateCessEco;
            // Unlike its neighbours, this column name has no Ent prefix, so the model must expose
            // it as plain DateCessation.
            DateCessation             = poco.DateCessation;
            StatutFiche               = poco.EntStatFiche;
            StatutFicheLibelle        = poco.EntStatFicheLibelle;
            // EstActif is a non-nullable bool, so a null Actif value fails the runtime conversion
            // instead of defaulting to false.
            EstActif                  = poco.Actif;
            // The creating and modifying users are wrapped in ActeurOctagriId, the same strong-id
            // type, from EntCreId and EntModId respectively.
            IdUserCreation            = new ActeurOctagriId(poco.EntCreId);
            DateCreation              = poco.EntCrDt;
            IdUserModification        = new ActeurOctagriId(poco.EntModId);
            DateModification          = poco.EntUpD;
            CodeApe                   = poco.EntCodeApe;
            CodeApeLibelle            = poco.EntCodeApeLibelle;
            // Each of the four addresses is built from its own nested member of the model, so the
            // model has to carry all four.
            AdresseJuridiqueOctagri   = BuildEntity<AdresseOctagri>(poco.AdresseJuridique);
            AdresseCorrespondanceOctagri = BuildEntity<AdresseOctagri>(poco.AdresseCorrespondance);
            AdresseFacturationOctagri = BuildEntity<AdresseOctagri>(poco.AdresseFacturation);
            AdresseLivraisonOctagri   = BuildEntity<AdresseOctagri>(poco.AdresseLivraison);

            // The identifier is returned rather than assigned here, and is built from EntId.
            return new EntrepriseOctagriId(poco.EntId);
        }

        #endregion
    }
}
