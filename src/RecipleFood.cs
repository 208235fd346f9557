/*
 * Food with a weight and a material type added as plain properties that raise no change
 * notifications.
 */
namespace RecipleModule {
    public class RecipleFood : Food {
        private double _weight;
        /// <summary>
        /// Until it is set, this holds 0, which matches neither declared MaterialType member.
        /// </summary>
        private MaterialType _materialType;
        public double Weight {
            get {
                return this._weight;
            }
            set {
                this._weight = value;
            }
        }
        public RecipleModule.MaterialType MaterialType {
            get {
                return this._materialType;
            }
            set {
                this._materialType = value;
            }
        }
    }
}
