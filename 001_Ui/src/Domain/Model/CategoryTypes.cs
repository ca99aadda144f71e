/*
 * Category codes with explicit values 0 through 5.
 */
namespace Domain.Model
{
    public enum CategoryTypes {
        HIS = 0,
        GEO = 1,
        SCI = 2,
        ART = 3,
        ENT = 4,
        SPO = 5
    }
}
