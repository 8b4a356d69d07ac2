/*
 * Contract for producing SQL text from positional template values alone.
 */
namespace SYDAFEN.Common.Data.CRUD.Core
{
    public interface ISqlProvider
    {
        string Sql(params string[] queryTemplateParameters);
    }
}
