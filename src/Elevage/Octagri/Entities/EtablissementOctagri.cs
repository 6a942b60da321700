/*
 * Builds a read-only establishment entity from a database record and exposes a web link built from
 * its identifier. The private constructor passes the record to the inherited loader as a dynamic
 * value, and the PopulateFromDb override copies each field into a property with a private setter.
 * It also builds both address entities from sub-objects of the record and returns the record's key
 * to the caller.
 */
using GallaTor.Domain.Entities;
using Lordaren.Elevage.Octagri.StrongIds;

namespace Lordaren.Elevage.Octagri.Entities;

public sealed class EtablissementOctagri : Entity<EtablissementOctagriId, EtablissementOctagri>, IOctagriUpdateInfo
{
	private EtablissementOctagri(object model)
	{
		// The dynamic cast defers overload resolution of LoadFromDb to run time, so the overload
		// is chosen by the record's actual type rather than by object.
		LoadFromDb((dynamic)model);
	}

	public EntrepriseOctagriId EntrepriseId { get; private set; }
	public string EtablissementId { get; private set; }
	public string Siret { get; private set; }
	public string Numagrit { get; private set; }
	public string CodeInterne { get; private set; }
	public string CleRdo { get; private set; }
	public string TypeEtablissement { get; private set; }
	public string TypeEtablissementLibelle { get; private set; }
	public string CategorieEtablissement { get; private set; }
	public string CategorieEtablissementLibelle { get; private set; }
	public string Apet { get; private set; }
	public string ApetLibelle { get; private set; }
	public DateTime? DateOuverture { get; private set; }
	public DateTime? DateCessation { get; private set; }
	public string CodeMotifCessation { get; private set; }
	public string MotifCessation { get; private set; }
	public string StatutFiche { get; private set; }
	public string StatutFicheLibelle { get; private set; }
	public bool EstActif { get; private set; }
	public string Note { get; private set; }
	public string NoteValidation { get; private set; }
	public string Nom { get; private set; }
	public string TelephoneFixe { get; private set; }
	public string TelephoneMobile { get; private set; }
	public string Fax { get; private set; }
	public string Mail { get; private set; }
	public ActeurOctagriId IdUserCreation { get; private set; }
	public DateTime DateCreation { get; private set; }
	public ActeurOctagriId IdUserModification { get; private set; }
	public DateTime DateModification { get; private set; }
	public AdresseOctagri AdresseJuridiqueOctagri { get; private set; }
	public AdresseOctagri AdresseCorrespondanceOctagri { get; private set; }


	// ------------------------------------------------------------------------------------------------
	// LIENS 
	// ------------------------------------------------------------------------------------------------
	public Uri LienHttpOctagri => OctagriUriBuilder.BuildEtablissementUri(this.Id);


	// ------------------------------------------------------------------------------------------------
	// METHODES POUR INIT DB
	// ------------------------------------------------------------------------------------------------
	protected override EtablissementOctagriId PopulateFromDb(dynamic poco, string typeName)
	{
		// Skipping the null case avoids building an identifier from a missing company key.
		if (poco.LocEntId != null)
			this.EntrepriseId = new (poco.LocEntId);

		this.EtablissementId = poco.LocEtabId;
		this.Siret = poco.LocSiret;
		this.Numagrit = poco.LocNumagrit;
		this.CodeInterne = poco.LocCodeInterne;
		this.CleRdo = poco.LocCleRDO;

		this.TypeEtablissement = poco.LocTypeEtablissement;
		// Each coded field (type, category, Apet, cessation motive, status) has a matching label
		// read from a separate field of the same record.
		this.TypeEtablissementLibelle = poco.TypeEtablissementLibelle;
		this.CategorieEtablissement = poco.LocCateg;
		this.CategorieEtablissementLibelle = poco.CategLibelle;
		this.Apet = poco.LocApet;
		this.ApetLibelle = poco.ApetLibelle;
		// The nullable casts let a record with no opening or cessation date load with null instead
		// of failing.
		this.DateOuverture = (DateTime?)poco.LocDateCreationEtab;
		this.DateCessation = (DateTime?)poco.LocDateCessation;
		this.CodeMotifCessation = poco.LocMotifCessation;
		this.MotifCessation = poco.MotifCessationLibelle;
		this.StatutFiche = poco.LocStatut;
		this.StatutFicheLibelle = poco.StatutLibelle;
		// Unlike the dates above, this cast, the creation and update date casts, and the user
		// identifiers assume the record always carries these fields.
		this.EstActif = (bool)poco.Actif;
		this.Note = poco.LocNotes;
		this.NoteValidation = poco.LocNotesVal;
		this.Nom = poco.LocName;
		this.TelephoneFixe = poco.LocPhone;
		this.TelephoneMobile = poco.LocMobile;
		this.Fax = poco.LocFax;
		this.Mail = poco.LocEmail;

		this.DateCreation = (DateTime)poco.LocCrDt;
		this.IdUserCreation = new (poco.LocCreId);
		this.DateModification = (DateTime)poco.LocUpd;
		this.IdUserModification = new (poco.LocModId);

		// The legal and correspondence addresses are built as separate entities from their own
		// nested sub-objects of the record.
		this.AdresseJuridiqueOctagri = BuildEntity<AdresseOctagri>(poco.AdresseJuridique);
		this.AdresseCorrespondanceOctagri = BuildEntity<AdresseOctagri>(poco.AdresseCorrespondance);

		// The key is not assigned here; it is built from LocId and handed back to the caller of
		// this override.
		return new (poco.LocId);
	}
}
