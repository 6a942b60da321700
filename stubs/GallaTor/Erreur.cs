// Stand-in for the GallaTor framework: an application error with its HTTP status.
using System.Net;

namespace GallaTor.Domain.Primitives;

public sealed class Erreur
{
    private Erreur(string code, string message, HttpStatusCode statusCode)
    {
        Code = code;
        Message = message;
        StatusCode = statusCode;
    }

    public string Code { get; }

    public string Message { get; }

    public HttpStatusCode StatusCode { get; }

    public static Erreur CreateAppError(string code, string message, HttpStatusCode statusCode) => new(code, message, statusCode);
}
