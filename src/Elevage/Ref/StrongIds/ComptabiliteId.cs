/*
 * Wraps an accounting code string as a typed key compared by value: two instances with the same
 * CptId are equal, hash alike and print as that string.
 */
namespace Lordaren.Elevage.Ref.StrongIds;

public sealed class ComptabiliteId : IEquatable<ComptabiliteId>, GallaTor.Domain.DataModels.IDataModelKey {

   /// <summary>
   /// Backs None, whose CptId is the empty string.
   /// </summary>
   private ComptabiliteId() {
      this.CptId = string.Empty;
   }

   public ComptabiliteId(string id) {
      ArgumentNullException.ThrowIfNull(id, nameof(id));

      this.CptId = id;
   }

   public static ComptabiliteId None => new();

   public string CptId { get; init; }

   /// <summary>
   /// The reference check covers both the both-null case and the same-instance case; a single null
   /// side yields false.
   /// </summary>
   public static bool operator ==(ComptabiliteId obj1, ComptabiliteId obj2) {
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

   public static bool operator !=(ComptabiliteId obj1, ComptabiliteId obj2) {
      return !(obj1 == obj2);
   }

   public bool Equals(ComptabiliteId? other) {
      if (other is null) {
         return false;
      }

      // String inequality here is ordinal and case-sensitive, so "ab" and "AB" are different keys.
      if (this.CptId != other.CptId) {
         return false;
      }

      return true;
   }

   public override bool Equals(object? obj) {
      return this.Equals(obj as ComptabiliteId);
   }

   public override int GetHashCode() {
      return HashCode.Combine(this.CptId);
   }

   public override string ToString() {
      return this.CptId;
   }
}
