/*
 * Builds GET call descriptions for the organismes resource, which sits under the given base route.
 * Each method starts from an empty call from the base builder and adds query parameters or a path
 * segment.
 */
using GallaTor.Net.Http;
using Lordaren.Elevage.Ref.StrongIds;
using System.Net.Http;

namespace Lordaren.Elevage.Ref.ApiCalls
{
    public sealed class OrganismeApiCallBuilder : BaseApiCallBuilder
    {
        public OrganismeApiCallBuilder(string baseRoute)
            : base($"{baseRoute}/organismes")
        {
        }

        /// <summary>
        /// Each filter becomes a query parameter only when it has a value. With all three null, the
        /// call has no parameters.
        /// </summary>
        public EmptyApiCall GetAll(bool? withExterne, DateOnly? dateRecherche, ComptabiliteId? comptaId)
        {
            var call = base.NewEmptyCall(HttpMethod.Get);

            if (withExterne.HasValue)
            {
                call.AddParam("withEx", withExterne.Value);
            }

            if (dateRecherche.HasValue)
            {
                call.AddParam("dtRech", dateRecherche.Value);
            }

            if (comptaId is not null)
            {
                call.AddParam("compta", comptaId.CptId);
            }

            return call;
        }

        public EmptyApiCall GetById(OrganismeId orgId)
        {
            var call = base.NewEmptyCall(HttpMethod.Get);

            // The id's string form is appended as a path segment.
            call.AddPath(orgId.ToString());

            return call;
        }
    }
}
