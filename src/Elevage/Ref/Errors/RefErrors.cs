/*
 * Creates application errors for reference data, with codes prefixed by the Organisme data model's
 * full type name.
 */
using GallaTor.Domain.Primitives;
using Lordaren.Elevage.Ref.DataModels;
using Lordaren.Elevage.Ref.StrongIds;
using System.Net;

namespace Lordaren.Elevage.Ref.Errors
{
    public static class RefErrors
    {
        public static class Organisme
        {
            private static readonly string s_Prefix = typeof(DataModels.Organisme).FullName!;

            /// <summary>
            /// The code is the prefix plus ":NotFound", with a French message naming the id and
            /// HTTP 404.
            /// </summary>
            public static Erreur NotFound(OrganismeId organismeId)
            {
                return Erreur.CreateAppError(s_Prefix + ":NotFound",
                    $"L'organisme identifié '{organismeId}' n'a pas été trouvé.",
                    HttpStatusCode.NotFound);
            }
        }
    }
}
