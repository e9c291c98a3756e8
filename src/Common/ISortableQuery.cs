/*
 * Marks a query that names the entity property to sort by.
 */
namespace Melrinix.X.Common.Core.DTOs.Queries
{
    public interface ISortableQuery
    {
        string Sort { get; }
    }
}
