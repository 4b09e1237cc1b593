/*
 * A queue message with a new customer's details, read from the newcustomercommand queue that
 * AzureQueue derives from the class name.
 */
using AzureStorage.Storage;

namespace AzureHacks.Domain.Commands {
    public class NewCustomerCommand : AzureQueueMessage {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }
}
