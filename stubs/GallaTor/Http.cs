// Stand-in for the GallaTor framework: builders of REST calls.
using System.Globalization;

namespace GallaTor.Net.Http;

public abstract class BaseApiCallBuilder
{
    protected BaseApiCallBuilder(string baseRoute)
    {
        BaseRoute = baseRoute;
    }

    public string BaseRoute { get; }

    protected EmptyApiCall NewEmptyCall(HttpMethod method) => new(method, BaseRoute);
}

/// <summary>
/// A call with no body: its method and its address relative to the API's host.
/// </summary>
public sealed class EmptyApiCall
{
    private readonly List<string> _parameters = [];
    private string _path;

    internal EmptyApiCall(HttpMethod method, string route)
    {
        Method = method;
        _path = route;
    }

    public HttpMethod Method { get; }

    public Uri RelativeUri => new(_parameters.Count == 0 ? _path : $"{_path}?{string.Join('&', _parameters)}", UriKind.Relative);

    public void AddPath(string segment) => _path += "/" + Uri.EscapeDataString(segment);

    public void AddParam(string name, object value)
    {
        var text = value switch
        {
            bool flag => flag ? "true" : "false",
            DateOnly date => date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
            _ => Convert.ToString(value, CultureInfo.InvariantCulture),
        };
        _parameters.Add($"{Uri.EscapeDataString(name)}={Uri.EscapeDataString(text ?? string.Empty)}");
    }
}
