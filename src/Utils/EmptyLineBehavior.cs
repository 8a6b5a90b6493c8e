/*
 * Empty-line handling choices with explicit values from 0 to 3, so reordering the members keeps
 * their numbers.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.Utils {
    public enum EmptyLineBehavior {
        NoColumns = 0,
        EmptyColumn = 1,
        Ignore = 2,
        EndOfFile = 3
    }
}
