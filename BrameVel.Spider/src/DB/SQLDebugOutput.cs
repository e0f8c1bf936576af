/*
 * NHibernate interceptor that sees each outgoing SQL statement and passes it on unchanged.
 */
using NHibernate;
using NHibernate.SqlCommand;

namespace BrameVel.Spider.DB
{
    public class SQLDebugOutput : EmptyInterceptor
    {
        public override SqlString OnPrepareStatement(SqlString sql)
        {
            return base.OnPrepareStatement(sql);
        }
    }
}
