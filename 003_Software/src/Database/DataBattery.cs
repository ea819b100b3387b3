/*
 * Test kinds; explicit values keep their numbers fixed under reordering.
 */
namespace CommonLayer.Database {
    public enum TestType : int {
        Capacity = 0,
        InternalResistance = 1,
        BVR = 2
    }
}
