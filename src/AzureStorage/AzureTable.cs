/*
 * Wraps a table named exactly after the entity type. The table is created on construction, so
 * AddEntity can insert without checking that it exists.
 */
using Azure.Data.Tables;
using Microsoft.WindowsAzure.StorageClient;

namespace AzureStorage.Storage {
    public class AzureTable<T> where T : ITableEntity {
        readonly TableClient table;

        public AzureTable(CloudStorageAccount account) {
            table = new TableClient(account.ConnectionString, typeof(T).Name);
            table.CreateIfNotExists();
        }

        public void AddEntity(T entity) {
            table.AddEntity(entity);
        }
    }
}
