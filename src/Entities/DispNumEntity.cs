/*
 * Entity storing only a long Id; the tests expect its table in Datas/Disp.db.
 */
namespace Garretor.Dispenser.Entities
{
    public class DispNumEntity
    {
        public long Id { get; set; }
    }
}
