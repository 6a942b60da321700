/*
 * Wraps a positive integer accounting parameter number as a typed key with value equality, hashing
 * and text output.
 */
namespace Lordaren.Elevage.Ref.StrongIds;

using GallaTor.Extensions;

public sealed class ComptabiliteParamId : IEquatable<ComptabiliteParamId>, GallaTor.Domain.DataModels.IDataModelKey {

   /// <summary>
   /// Leaves CptParId at 0, a value the public constructor refuses, so None cannot collide with an
   /// id built through that constructor.
   /// </summary>
   private ComptabiliteParamId() {
      this.CptParId = default;
   }

   public ComptabiliteParamId(int id) {
      // Zero and negative values throw: 0 or -5 raise ArgumentException, while 1 is the smallest
      // accepted id.
      if (id <= default(int)) {
         throw new ArgumentException($"« {nameof(id)} » ne peut pas être inférieur ou égal à {default(int)}.", nameof(id));
      }

      this.CptParId = id;
   }

   public static ComptabiliteParamId None => new();

   public int CptParId { get; init; }

   /// <summary>
   /// Null-aware like the other strong ids: the same reference or both null gives true, and one
   /// null side gives false.
   /// </summary>
   public static bool operator ==(ComptabiliteParamId obj1, ComptabiliteParamId obj2) {
      if (ReferenceEquals(obj1, obj2)) {
         return true;
      }
      if (obj1 is null) {
         return false;
      }
      if (obj2 is null) {
         return false;
      }
      return obj1.Equals(obj2);
   }

   public static bool operator !=(ComptabiliteParamId obj1, ComptabiliteParamId obj2) {
      return !(obj1 == obj2);
   }

   public bool Equals(ComptabiliteParamId? other) {
      if (other is null) {
         return false;
      }

      if (this.CptParId != other.CptParId) {
         return false;
      }

      return true;
   }

   public override bool Equals(object? obj) {
      return this.Equals(obj as ComptabiliteParamId);
   }

   public override int GetHashCode() {
      return HashCode.Combine(this.CptParId);
   }

   public override string ToString() {
      return this.CptParId.ToNumberInvariantString();
   }
}
