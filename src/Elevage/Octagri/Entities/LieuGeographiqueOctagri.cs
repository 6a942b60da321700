/*
 * Represents a geographic site as a read-only entity whose state is filled from a dynamic database
 * record. The private constructor hands that record to the inherited LoadFromDb, and the
 * PopulateFromDb override maps its fields onto the properties and returns the site's identifier.
 * All setters are private, so values come only from that mapping. The nested legal address is
 * built as a separate entity from a sub-record of the same source.
 */
using System;
using GallaTor.Domain.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Entities
{
    public sealed class LieuGeographiqueOctagri : Entity<LieuGeographiqueOctagriId, LieuGeographiqueOctagri>, IOctagriUpdateInfo


    {
        #region Constructors
        // Create entity from dto class (data source).
        private LieuGeographiqueOctagri(dynamic model)
        {
            // Passes the raw record to the inherited loader; every property keeps its default
            // until the mapping below runs.
            LoadFromDb(model);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Keeps its default when the record's enterprise column is null, as does EtablissementId
        /// below.
        /// </summary>
        public EntrepriseOctagriId    EntrepriseId                { get; private set; }
        public EtablissementOctagriId EtablissementId             { get; private set; }
        public string                 Numero                      { get; private set; }
        public string                 CodeIdentification          { get; private set; }
        public string                 CleRdo                      { get; private set; }
        public string                 CodeInterne                 { get; private set; }
        public DateTime?              DateOuverture               { get; private set; }
        public DateTime?              DateCessation               { get; private set; }
        public string                 MotifCessation              { get; private set; }
        public string                 MotifCessationLibelle       { get; private set; }
        public string                 Note                        { get; private set; }
        public string                 NoteValidation              { get; private set; }
        public string                 TypeActivite                { get; private set; }
        public string                 TypeActiviteLibelle         { get; private set; }
        public string                 StatutFiche                 { get; private set; }
        public string                 StatutFicheLibelle          { get; private set; }
        public bool                   EstActif                    { get; private set; }
        public DateTime               DateCreation                { get; private set; }
        public ActeurOctagriId        IdUserCreation              { get; private set; }
        public DateTime               DateModification            { get; private set; }
        public ActeurOctagriId        IdUserModification          { get; private set; }
        public AdresseOctagri         AdresseJuridiqueOctagri     { get; private set; }
        /// <summary>
        /// Rebuilt from Id on every read and never stored, so it follows whatever identifier the
        /// mapping returned.
        /// </summary>
        public Uri                    LienHttpOctagri             { get { return OctagriUriBuilder.BuildLieuGeographiqueUri(Id); } }
        #endregion

        /// <summary>
        /// Members on the dynamic poco are bound at run time, so a missing or renamed column, or a
        /// value that cannot convert to the target property type, fails here while loading rather
        /// than at compile time.
        /// </summary>
        protected override LieuGeographiqueOctagriId PopulateFromDb(dynamic poco, string typeName)
        {
            // The two parent identifiers are wrapped only when present, so a site may lack an
            // enterprise or an establishment.
            if (poco.LgEntId != null)
                EntrepriseId                    = new EntrepriseOctagriId(poco.LgEntId);
            if (poco.LgEtaId != null)
                EtablissementId                 = new EtablissementOctagriId(poco.LgEtaId);
            Numero                              = poco.LgNumId;
            CodeIdentification                  = poco.LgCodeIdentification;
            CleRdo                              = poco.LgCleRDO;
            CodeInterne                         = poco.LgCodeInterne;
            // The opening date comes from LgDateCreat, whereas the record's own creation timestamp
            // (LgCrDt) is mapped to DateCreation further down.
            DateOuverture                       = poco.LgDateCreat;
            DateCessation                       = poco.LgDateCess;
            MotifCessation                      = poco.LgMotCess;
            MotifCessationLibelle               = poco.MotCessLibelle;
            Note                                = poco.LgNote;
            NoteValidation                      = poco.LgNotesVal;
            TypeActivite                        = poco.LgTypAct;
            TypeActiviteLibelle                 = poco.TypActLibelle;
            StatutFiche                         = poco.LgStatut;
            StatutFicheLibelle                  = poco.StatutLibelle;
            // Assigned to a non-nullable bool, so a null Actif column cannot convert.
            EstActif                            = poco.Actif;
            DateCreation                        = poco.LgCrDt;
            // Unlike the parent identifiers, the creation and modification user identifiers are
            // wrapped without a null check.
            IdUserCreation                      = new ActeurOctagriId(poco.LgCreId);
            DateModification                    = poco.LgUpD;
            IdUserModification                  = new ActeurOctagriId(poco.LgModId);
            // The address sub-record is turned into its own entity rather than copied field by
            // field.
            AdresseJuridiqueOctagri            = BuildEntity<AdresseOctagri>(poco.AdresseJuridique);
            // The key is returned as the result instead of being set here.
            return new LieuGeographiqueOctagriId(poco.LgId);
        }
    }
}
