/*
 * Attribute query filter holding an optional where clause; its QueryFilter type makes the feature
 * cursor run an SQL search, or a full scan when the clause is null or empty.
 */
namespace NorteZa.Carto
{
    using System.Text;

    public class QueryFilterClass : IQueryFilter
    {
        protected internal StringBuilder _WhereClause;
        protected internal FilterType _Type;
 
public QueryFilterClass()
{
    _WhereClause=null; 
    _Type=FilterType.QueryFilter;
} 


#region IQuryFilter 成员

StringBuilder IQueryFilter.WhereClause
{
    get{return _WhereClause;}
    set{_WhereClause=value;}
}

FilterType  IQueryFilter.Type
{
    get{return _Type;}
}

#endregion
   }
}
