/*
 * Wraps an organisme identifier string as a typed key compared by ordinal value; it serves as the
 * key type when the mapping builds an Organisme.
 */
namespace Lordaren.Elevage.Ref.StrongIds;

public sealed class OrganismeId : IEquatable<OrganismeId>, GallaTor.Domain.DataModels.IDataModelKey {

   /// <summary>
   /// An empty OrgId backs None, and the public constructor also accepts an empty string, so new
   /// OrganismeId("") equals None.
   /// </summary>
   private OrganismeId() {
      this.OrgId = string.Empty;
   }

   public OrganismeId(string id) {
      ArgumentNullException.ThrowIfNull(id, nameof(id));

      this.OrgId = id;
   }

   /// <summary>
   /// Each access builds a new instance, so compare against None with == or Equals, not
   /// ReferenceEquals.
   /// </summary>
   public static OrganismeId None => new();

   public string OrgId { get; init; }

   public static bool operator ==(OrganismeId obj1, OrganismeId obj2) {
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

   public static bool operator !=(OrganismeId obj1, OrganismeId obj2) {
      return !(obj1 == obj2);
   }

   public bool Equals(OrganismeId? other) {
      if (other is null) {
         return false;
      }

      if (this.OrgId != other.OrgId) {
         return false;
      }

      return true;
   }

   public override bool Equals(object? obj) {
      return this.Equals(obj as OrganismeId);
   }

   /// <summary>
   /// Hashing on OrgId alone keeps equal ids in the same dictionary bucket.
   /// </summary>
   public override int GetHashCode() {
      return HashCode.Combine(this.OrgId);
   }

   public override string ToString() {
      return this.OrgId;
   }
}
