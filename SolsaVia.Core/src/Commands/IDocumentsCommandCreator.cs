/*
 * Declares factories for document-viewing commands, split into current, future and previous sets.
 * The single-document methods take a PolicyDocument plus a tag. The list methods take either a
 * Product or an IList of documents, and the previous-year method also needs a secure policy number
 * and a year string.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Commands
{
    public interface IDocumentsCommandCreator
    {
        IAsyncCommand CreateViewCurrentDocumentCommand(PolicyDocument policyDocument, string tagIdentifier);

        IAsyncCommand CreateViewCurrentDocumentsCommand(Product product);

        IAsyncCommand CreateViewFutureDocumentCommand(PolicyDocument policyDocument, string tagIdentifier);

        IAsyncCommand CreateViewFutureDocumentsCommand(IList<PolicyDocument> documents, string tagIdentifier,
            string policyNumber);

        IAsyncCommand CreateViewPreviousYearDocumentsCommand(IList<PolicyDocument> documents,
            string tagIdentifier, string securePolicyNumber, string year);

        IAsyncCommand CreateViewPreviousDocumentsCommand(Product product);
    }
}
