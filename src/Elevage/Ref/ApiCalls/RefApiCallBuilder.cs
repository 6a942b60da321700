/*
 * Groups reference-data call builders under the base route plus "/ref". The organismes builder is
 * created from the base's BaseRoute.
 */
using GallaTor.Net.Http;

namespace Lordaren.Elevage.Ref.ApiCalls
{
    public sealed class RefApiCallBuilder : BaseApiCallBuilder
    {
        public RefApiCallBuilder(string baseRoute)
            : base($"{baseRoute}/ref")
        {
            Organismes = new OrganismeApiCallBuilder(base.BaseRoute);
        }

        public OrganismeApiCallBuilder Organismes { get; init; }
    }
}
