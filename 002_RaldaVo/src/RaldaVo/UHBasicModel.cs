/*
 * Object name, string timestamp and an x, y position, without serialization attributes.
 */
namespace RaldaVo {
    public class UHBasicModel {
        public string object_name;
        public string timestamp;

        public int position_x;
        public int position_y;
    }
}
