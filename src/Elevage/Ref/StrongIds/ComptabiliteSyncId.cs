/*
 * Composite key pairing an accounting id with a software identifier string; two instances are
 * equal only when both parts match by value. The hash and text forms combine both parts in the
 * same order.
 */
namespace Lordaren.Elevage.Ref.StrongIds;

public sealed class ComptabiliteSyncId : IEquatable<ComptabiliteSyncId>, GallaTor.Domain.DataModels.IDataModelKey {

   /// <summary>
   /// None pairs ComptabiliteId.None with an empty LogId.
   /// </summary>
   private ComptabiliteSyncId() {
      this.CptId = ComptabiliteId.None;
      this.LogId = string.Empty;
   }

   public ComptabiliteSyncId(ComptabiliteId idCompta, string idLogiciel) {
      ArgumentNullException.ThrowIfNull(idCompta,    nameof(idCompta));
      ArgumentNullException.ThrowIfNull(idLogiciel, nameof(idLogiciel));

      this.CptId = idCompta;
      this.LogId = idLogiciel;
   }

   public static ComptabiliteSyncId None => new();

   public ComptabiliteId CptId { get; init; }
   public string         LogId { get; init; }

   public static bool operator ==(ComptabiliteSyncId obj1, ComptabiliteSyncId obj2) {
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

   public static bool operator !=(ComptabiliteSyncId obj1, ComptabiliteSyncId obj2) {
      return !(obj1 == obj2);
   }

   public bool Equals(ComptabiliteSyncId? other) {
      if (other is null) {
         return false;
      }

      // Uses ComptabiliteId's overloaded operator, so separate instances holding the same code
      // compare equal.
      if (this.CptId != other.CptId) {
         return false;
      }

      if (this.LogId != other.LogId) {
         return false;
      }

      return true;
   }

   public override bool Equals(object? obj) {
      return this.Equals(obj as ComptabiliteSyncId);
   }

   public override int GetHashCode() {
      return HashCode.Combine(this.CptId, this.LogId);
   }

   public override string ToString() {
      // Renders as code, hyphen, software; neither part is checked for hyphens, so ("A-1","2") and
      // ("A","1-2") both print A-1-2 while comparing unequal.
      return $"{this.CptId}-{this.LogId}";
   }
}
