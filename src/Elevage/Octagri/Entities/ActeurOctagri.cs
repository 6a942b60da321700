/*
 * Maps one row of actor data, received as a dynamic object, onto a sealed entity whose properties
 * are set only inside the class. The constructor hands the row to LoadFromDb, and PopulateFromDb
 * copies each column into a property and builds the entity's id from ActId.
 */
using Lordaren.Elevage.Octagri.StrongIds;
using GallaTor.Domain.Entities;
using System;

namespace Lordaren.Elevage.Octagri.Entities;

public sealed class ActeurOctagri : Entity<ActeurOctagriId, ActeurOctagri>, IOctagriUpdateInfo
{
    /// <summary>
    /// Private, so outside code cannot build an actor directly; because the row is dynamic, column
    /// names are resolved only at run time.
    /// </summary>
    private ActeurOctagri(dynamic model)
    {
        this.LoadFromDb(model);
    }

    #region members

    public string Nom { get; private set; }
    public string Prenom { get; private set; }
    public string Code { get; private set; }
    public string Fonction { get; private set; }
    public string Mail { get; private set; }
    public string WindowsLogin { get; private set; }
    public string NomPrenom { get; private set; }
    public ActeurOctagriId IdUserCreation { get; private set; }
    public DateTime DateCreation { get; private set; }
    public ActeurOctagriId IdUserModification { get; private set; }
    public DateTime DateModification { get; private set; }
    public string NumeroEmploye { get; private set; }
    public string Login { get; private set; }

    #endregion


    #region methode

    protected override ActeurOctagriId PopulateFromDb(dynamic poco, string typeName)
    {
        Nom = poco.ActName;
        Prenom = poco.ActFstName;
        Code = poco.ActCode;
        Fonction = poco.ActFonction;
        Mail = poco.ActMail;
        WindowsLogin = poco.ActWinLogin;
        NomPrenom = poco.ActNomPrenom;
        // Creator and modifier use the same id type as the entity itself, so they point at other
        // actor records.
        IdUserCreation = new ActeurOctagriId(poco.ActCreId);
        // An explicit cast from dynamic fails at run time if the column is missing or null.
        DateCreation = (DateTime)poco.ActCrDt;
        IdUserModification = new ActeurOctagriId(poco.ActModId);
        DateModification = (DateTime)poco.ActUpDt;
        NumeroEmploye = poco.ActNumEmployee;
        Login = poco.ActLogin;
        // The returned value is the row's own key, separate from the creator and modifier ids
        // above.
        return new ActeurOctagriId(poco.ActId);
    }

    #endregion
}
