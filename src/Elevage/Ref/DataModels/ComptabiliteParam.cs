using GallaTor.Domain.DataModels;
using Lordaren.Elevage.Ref.StrongIds;

namespace Lordaren.Elevage.Ref.DataModels
{
	public sealed class ComptabiliteParam : DataModelUserTracking<ComptabiliteParamId, ComptabiliteParam>
	{
		#region Constructors

		/// <summary>
		/// Rebuilds an existing param from a database record, so none of the checks in Create are
		/// applied.
		/// </summary>
		private ComptabiliteParam(dynamic model) : base(ComptabiliteParamId.None)
		{
			this.LoadFromDb(model);
		}

		private ComptabiliteParam(ComptabiliteId comptaId, string cdParametre, string valeur, DateOnly dtDebValidite) : base(ComptabiliteParamId.None)
		{
			this.CodeComptabilite = comptaId;
			this.CodeParametre = cdParametre;
			this.Valeur = valeur;
			this.DateDebutValidite = dtDebValidite;
			// A new param is always open-ended until CloseParam sets an end date.
			this.DateFinValidite = null;    // End of Param is set to null
		}
		#endregion

		#region Properties

		public ComptabiliteId CodeComptabilite { get; private set; }
		public string CodeParametre { get; private set; }
		public string Valeur { get; private set; }
		public DateOnly DateDebutValidite { get; private set; }
		public DateOnly? DateFinValidite { get; private set; }
		#endregion

		#region Public methods

		/// <summary>
		/// Static factory method to use to construct a new ComptabiliteParam
		/// param id (IdParamCompta) is set to its default value until it is added to the db and returns a real value. 
		/// </summary>
		public static ComptabiliteParam Create(ComptabiliteId comptaId, string cdParametre, string valeur, DateOnly dtDebValidite)
		{
			ArgumentNullException.ThrowIfNull(comptaId, nameof(comptaId));
			ArgumentException.ThrowIfNullOrEmpty(cdParametre, nameof(cdParametre));
			ArgumentException.ThrowIfNullOrEmpty(valeur, nameof(valeur));
			// DateOnly's default is 0001-01-01, so an unset start date is rejected here, and it is
			// reported as a null argument to match the other checks.
			if (dtDebValidite == default) { throw new ArgumentNullException(nameof(dtDebValidite)); }

			return new ComptabiliteParam(comptaId, cdParametre, valeur, dtDebValidite);
		}

		/// <summary>
		/// Update the value associated with this param
		/// </summary>
		/// <exception cref="ArgumentException"></exception>
		public void Update(string valeur)
		{
			ArgumentException.ThrowIfNullOrEmpty(valeur, nameof(valeur));
			this.Valeur = valeur;
		}
		/// <summary>
		///  Set the end validity date for this parameter
		/// </summary>
		public void CloseParam(DateOnly dtFinValidite)
		{
			// Neither the date nor an earlier close is checked, so the end date may precede
			// DateDebutValidite or overwrite an existing one.
			this.DateFinValidite = dtFinValidite;
		}
		#endregion

		#region Private methods
		
		protected override ComptabiliteParamId PopulateFromDb(dynamic poco, string typeName)
		{
			// A null CdComptabilite leaves CodeComptabilite unassigned instead of failing.
			if(poco.CdComptabilite is not null)
			{
				this.CodeComptabilite = new ComptabiliteId(poco.CdComptabilite);
			}
			this.CodeParametre = poco.CdParametre;
			this.Valeur = poco.Valeur;
			this.DateDebutValidite = poco.DtDebValidite;
			this.DateFinValidite = poco.DtFinValidite;

			this.PopulateUserTrackingFromDb(poco);

			// The id comes from the record, so a loaded param carries its real id while a new one
			// keeps None.
			return new ComptabiliteParamId(poco.IdParamCompta);
		}
		#endregion

	}
}
