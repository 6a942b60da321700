/*
 * Converts between the Organisme data model and the flat OrganismeResponse record in both
 * directions. Going forward it unwraps strong ids to raw strings, and going back it hands the
 * record to BuildDataModel keyed on OrganismeId.
 */
namespace Lordaren.Elevage.Ref.Mappings;

using GallaTor.Mapping;
using Lordaren.Elevage.Ref.DataModels;
using Lordaren.Elevage.Ref.DTOs;
using Lordaren.Elevage.Ref.StrongIds;

public sealed class OrganismeProfile : MappingProfile<Organisme, OrganismeResponse> {
   public OrganismeProfile()
      : base(ProfileMode.TwoWay)
   { }

   protected override OrganismeResponse ProcessMap(IMapper mapper, Organisme src) {
      // A null accounting id stays null in the response rather than becoming an empty string.
      string? cdCpt = null;
      if (src.CodeComptabilite is not null) {
         cdCpt = src.CodeComptabilite.CptId;
      }

      // Arguments bind by position, so swapping two string fields such as Adresse1 and Adresse2
      // would still compile.
      return new OrganismeResponse(
      src.Id.OrgId,
      src.LibelleCourt,
      src.LibelleLong,
      src.EstExterne,
      src.Denomination,
      src.Adresse1,
      src.Adresse2,
      src.CodePostal,
      src.Ville,
      src.Telephone,
      src.Fax,
      src.Mail,
      src.DateDebutValidite,
      src.DateFinValidite,
      cdCpt,
      src.NomService,
      src.IdentifiantChambreOctagri,
      src.PrefixeServiceOctagri,
      src.ServiceOctagri
      );
   }

   protected override Organisme ProcessMapBack(IMapper mapper, OrganismeResponse src) {
      return this.BuildDataModel<OrganismeId, Organisme>(src);
   }
}
