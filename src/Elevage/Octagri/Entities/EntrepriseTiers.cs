/*
 * Loads an enterprise third party from a dynamic database row. The private constructor passes the
 * row to LoadFromDb, and the PopulateFromDb override does the mapping. The override builds a
 * composite TiersId, copies identity, contact, denomination and postal fields through base-class
 * setters, and stores enterprise-only fields in its own properties. The four address sub-rows
 * become AdresseOctagri entities, and the correspondence and billing ones are also copied to the
 * base class when present. The returned EntrepriseTiersId wraps the composite key.
 */
using Lordaren.Core;
using Lordaren.Core.Entities;
using Lordaren.Core.StrongIds;
using Lordaren.Elevage.Octagri.StrongIds;
using System;

namespace Lordaren.Elevage.Octagri.Entities
{
    public sealed class EntrepriseTiers : BaseTiers<EntrepriseTiersId, EntrepriseTiers>, IOctagriUpdateInfo
    {
        /// <summary>
        /// The constructor is private, so it can't be called from outside the class, and it sets no
        /// property itself: every value comes from LoadFromDb reading the row.
        /// </summary>
        private EntrepriseTiers(dynamic model)
        {
            LoadFromDb(model);
        }

        #region Properties

        public string CleRdo { get; private set; }

        public string CodeInterne { get; private set; }

        public string FormeJuridique { get; private set; }

        public string FormeJuridiqueLibelle { get; private set; }

        public DateTime? DateCessationJuridique { get; private set; }

        public DateTime? DateCessationEconomique { get; private set; }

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

        #endregion Properties

        protected override EntrepriseTiersId PopulateFromDb(dynamic poco, string typeName)
        {
            // The key combines tiers number, type, Octagri code, holder number and activity start
            // date. The casts are needed because poco is dynamic, and DtDebActivite is cast to a
            // non-nullable DateTime, so a row with a null start date throws here instead of
            // producing an id.
            var baseid = new TiersId(poco.NumeroTiers,
                                     (TypologieTiers) poco.TypeTiers,
                                     poco.CodeOctagri,
                                     poco.NumDetenteur,
                                     (DateTime) poco.DtDebActivite);

            this.SetExternalTableId(poco.ExternalTableId);
            this.SetSiren(poco.Siren);
            this.SetNumagrin(poco.Numagrin);
            this.SetSiret(poco.Siret);
            this.SetNumagrit(poco.Numagrit);
            this.CleRdo = poco.EntCleRdo;
            this.CodeInterne = poco.EntCodeInt;

            this.SetTelephone1(poco.Tel1);
            this.SetFax(poco.Fax);
            this.SetTelephone2(poco.Tel2);
            this.SetMail(poco.Mail);

            this.SetDenomination(poco.Denomination);
            this.SetDenominationCourte(poco.DenominationCourte);

            this.SetDestinataire1(poco.Destinataire1);
            this.SetDestinataire2(poco.Destinataire2);
            this.SetComplementAdresse(poco.ComplAdresse);
            this.SetAdresseVoie(poco.AdresseVoie);
            this.SetDistributionSpeciale(poco.DistribSpeciale);
            this.SetCodePostal(poco.CPostal);
            this.SetCommune(poco.Commune);
            this.SetPays(poco.Pays);

            this.FormeJuridique = poco.EntFormeJur;
            this.FormeJuridiqueLibelle = poco.EntFormeJurLibelle;
            // A company still active has no cessation dates, so these may be null, like DtFinActivite.
            this.DateCessationJuridique = (DateTime?) poco.EntDateCessJur;
            this.DateCessationEconomique = (DateTime?) poco.EntDateCessEco;

            this.SetDateFinActivite((DateTime?) poco.DtFinActivite);
            this.SetCategorieCheptelBovin(poco.CategorieCheptelBovin);

            this.StatutFiche = poco.EntStatFiche;
            this.StatutFicheLibelle = poco.EntStatFicheLibelle;

            // Actif is cast to a non-nullable bool, so a null value in the row throws rather than
            // defaulting to inactive.
            this.EstActif = (bool) poco.Actif;

            // Creation and modification actor ids are wrapped in strong ids; the audit pairs come
            // from EntCreId/EntCrDt and EntModId/EntUpD.
            this.IdUserCreation = new ActeurOctagriId(poco.EntCreId);
            // Both audit dates are cast to non-nullable DateTime, unlike the cessation dates, so
            // the row must carry them.
            this.DateCreation = (DateTime) poco.EntCrDt;
            this.IdUserModification = new ActeurOctagriId(poco.EntModId);
            this.DateModification = (DateTime) poco.EntUpD;

            this.CodeApe = poco.EntCodeApe;
            this.CodeApeLibelle = poco.EntCodeApeLibelle;

            // The code treats BuildEntity's result as possibly null, as the checks below show, so
            // any of these address properties may be null after loading.
            this.AdresseJuridiqueOctagri = this.BuildEntity<AdresseOctagri>(poco.AdresseJuridique);
            this.AdresseCorrespondanceOctagri = this.BuildEntity<AdresseOctagri>(poco.AdresseCorrespondance);
            // The base courier address is replaced only when a correspondence entity was built.
            // With no such sub-row, the base class keeps whatever it held before.
            if (this.AdresseCorrespondanceOctagri != null)
            {
                this.SetAdresseCourrier(this.AdresseCorrespondanceOctagri);
            }

            this.AdresseFacturationOctagri = this.BuildEntity<AdresseOctagri>(poco.AdresseFacturation);
            if (this.AdresseFacturationOctagri != null)
            {
                this.SetAdresseFacturation(this.AdresseFacturationOctagri);
            }

            // The delivery address has no base-class setter call, so only this property exposes
            // it.
            this.AdresseLivraisonOctagri = this.BuildEntity<AdresseOctagri>(poco.AdresseLivraison);

            // The strong id wraps the composite key built at the start; the method returns it
            // rather than assigning it.
            return new EntrepriseTiersId(baseid);
        }
    }
}
