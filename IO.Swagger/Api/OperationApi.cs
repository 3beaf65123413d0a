/*
 * Lists all balance operations and posts a new one through Configuration.Default.Appeler; the
 * posted Operation is serialized to JSON without its null properties, and the server's copy is
 * returned.
 */
using System.Collections.Generic;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Les opérations (historique des crédits) du serveur d'API.
    /// </summary>
    public class OperationApi
    {
        public List<Operation> GetOperationCollection()
        {
            return Configuration.Default.Appeler<List<Operation>>("GET", "operations");
        }

        public Operation PostOperationCollection(Operation operation)
        {
            return Configuration.Default.Appeler<Operation>("POST", "operations", operation);
        }
    }
}
