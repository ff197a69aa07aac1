/*
 * Exposes drafting-document operations to automation through the IDraftings contract: a type
 * check, the scale factor parameter, printing, creating a drafting from a design document, and
 * reading or setting the projection mode. Each operation resolves its DocumentId through
 * DocumentsHost. Print and MultiplePrint share CreatePrintingOptions, and nothing is printed when
 * it returns null. CreateDocument fetches the container and template from the PDM vault, builds
 * the drafting through Application.Window.Invoke, then redirects BOMs and fills the projection set
 * from the source design. Session registers the contract assembly and hosts HostDraftings for
 * IDraftings, either at once or when the application starts.
 */
using System.Collections.Generic;
using ZalsaNia.Cad.Drafting.DB.Documents;
using ZalsaNia.Cad.Drafting.DB.Views.OptionSets;
using ZalsaNia.Cad.Drafting.DB.Views.ProjectionSets;
using ZalsaNia.Cad.Drafting.UI.Commands;
using ZalsaNia.Cad.Drafting.UI.Documents;
using ZalsaNia.Cad.Drafting.UI.Printing;
using ZalsaNia.Cad.Design.DB.Documents;
using ZalsaNia.Kernel.Automating;
using ZalsaNia.Kernel.Automating.Host;
using ZalsaNia.Kernel.Automating.Host.Exceptions;
using ZalsaNia.Kernel.SX;
using ZalsaNia.Kernel.SX.Globalization;
using ZalsaNia.Kernel.TX.Pdm;
using ZalsaNia.Kernel.WX;
using ZalsaNia.Kernel.WX.Printing;
using ZalsaNia.Cad.Design.DB.Bom.Documents;
using ZalsaNia.Kernel.DB.Documents;

namespace ZalsaNia.Cad.Drafting.Automating.Host
{
	[ExceptionMappingBehavior]
	internal class HostDraftings : IDraftings
	{
		#region IDraftings Members

		public bool IsDrafting(DocumentId inDocumentId)
		{
			// Compares the exact runtime type, so an instance of a type derived from
			// DraftingDocument yields false.
			return DocumentsHost.FindDocument(inDocumentId).GetType() == typeof(DraftingDocument);
		}

		public ElementId GetScaleFactorParameter(DocumentId inDocumentId)
		{
			// The direct cast throws InvalidCastException for a non-drafting document, whereas
			// Print uses a safe cast and returns silently.
			return ElementsHost.MakeElementId(((DraftingDocument)DocumentsHost.FindDocument(inDocumentId)).ScaleFactorParameterEntity);
		}

		public void Print(DocumentId inDocumentId, PrintMode inMode, PrintColorMapping inColorMapping, int inResolution, int inFromPage, int inToPage)
		{
			DraftingDocument draftingDocument = DocumentsHost.FindDocument(inDocumentId) as DraftingDocument;
			if (draftingDocument == null)
				return;
			PrintingOptions printingOptions = CreatePrintingOptions(inMode, inColorMapping, inResolution);
			if (printingOptions == null)
				return;

			// Cleared first so the list holds only the pages of this request.
			printingOptions.Pages.Clear();
			// A start page of zero or less adds the -1 marker for all sheets; otherwise the range
			// is inclusive, e.g. 2 to 4 adds 2, 3, 4, and a start above the end adds nothing.
			if (inFromPage <= 0)
				printingOptions.Pages.Add(-1); // all sheets
			else
				for (int page = inFromPage; page <= inToPage; page++)
					printingOptions.Pages.Add(page); // entered page ranges

			DocumentsHost.PrintDocument(draftingDocument, printingOptions);
		}

		public void MultiplePrint(List<DocumentId> inDocumentIds, PrintMode inMode, PrintColorMapping inColorMapping, int inResolution)
		{
			if (inDocumentIds.Count == 0)
				return;
			PrintingOptions printingOptions = CreatePrintingOptions(inMode, inColorMapping, inResolution);
			if (printingOptions == null)
				return;

			// One configuration and one options object are shared by every document in the list;
			// ids that do not resolve to a drafting document are skipped.
			MultiPrintingConfiguration multiPrintingConfiguration = MultiPrintingConfiguration.Configuration;
			foreach (DocumentId documentId in inDocumentIds)
			{
				DraftingDocument draftingDocument = DocumentsHost.FindDocument(documentId) as DraftingDocument;
				if (draftingDocument != null)
					DraftingMultiplePrintDialog.PrintDocument(draftingDocument, multiPrintingConfiguration, printingOptions, false);
			}
		}

		static PrintingOptions CreatePrintingOptions(PrintMode inMode, PrintColorMapping inColorMapping, int inResolution)
		{
			PrintingOptions printingOptions;
			// Only Scale and Fit have options types; any other mode returns null.
			if (inMode == PrintMode.Scale)
				printingOptions = new ScalePrintingOptions();
			else if (inMode == PrintMode.Fit)
				printingOptions = new FitPrintingOptions();
			else
				return null;
			// An enum cast by underlying integer, so each PrintColorMapping member maps to the
			// ColorMapping member with the same value.
			printingOptions.ColorMapping = (ColorMapping)inColorMapping;
			printingOptions.Resolution = inResolution;
			return printingOptions;
		}

		public PdmObjectId CreateDocument(PdmObjectId inContainerId, DocumentId inTemplateId, DocumentId inSourceId)
		{
			IPdmClient pdmClient = PdmClientStore.CurrentPdmClient;

			IPdmObject container = pdmClient.SearchObjectInVault(inContainerId.Id);
			// The template's PDM document id is resolved to a minor revision, whose object id is
			// used to fetch the template item from the vault.
			MinorRevisionId templateRevisionId = pdmClient.GetMinorRevisionId(inTemplateId.PdmDocumentId);
			PdmObjectId templateId = new PdmObjectId(templateRevisionId.ObjectId.ToString());
			IDocumentItem template = pdmClient.SearchObjectInVault(templateId.Id) as IDocumentItem;

			DesignDocument document = DocumentsHost.FindDocument(inSourceId) as DesignDocument;
			if (document == null)
				return PdmObjectId.Empty;

			string message = null;
			DefinitionProjectionSetCreation.CheckValidInstanceMaker(document, true, ref message);
			// Creation goes through Application.Window.Invoke with the callback delegate, and the
			// boxed result is cast back to DraftingDocument.
			DraftingDocument draftingDocument = (DraftingDocument) Application.Window.Invoke(new CreateDocumentDelegate(CreateDocumentCallback), document, template, container as INodeObject);
			DraftingDocumentMaker.RedirectBoms(draftingDocument, document, null, false);
			DraftingDocumentCommandBase.FillProjectionSet(draftingDocument, document);

			if (draftingDocument == null)
				return PdmObjectId.Empty;

			// Identifies the new drafting by its minor revision object id.
			return new PdmObjectId(draftingDocument.MinorRevisionId.ObjectId.GetIdentifyingString());
		}

		DraftingDocument CreateDocumentCallback(DesignDocument inDocument, IDocumentItem inTemplate, INodeObject inContainer)
		{
			// Builds the drafting from the template inside the container, with the remaining
			// arguments fixed.
			return DraftingDocumentMaker.CreateDraftingDocument(inTemplate, true, null, inContainer, false, false);
		}

		public ProjectionMode GetProjectionMode(DocumentId inDocumentId)
		{
			// Converts between ProjectionModeType and ProjectionMode by underlying value; the
			// setter below converts the other way.
			return (ProjectionMode)((DraftingDocument)DocumentsHost.FindDocument(inDocumentId)).ProjectionMode;
		}

		public void SetProjectionMode(DocumentId inDocumentId, ProjectionMode inProjectionMode)
		{
			((DraftingDocument)DocumentsHost.FindDocument(inDocumentId)).ProjectionMode = (ProjectionModeType)inProjectionMode;
		}

		/// <summary>
		/// Matches the signature of CreateDocumentCallback so the callback can be passed to Invoke.
		/// </summary>
		private delegate DraftingDocument CreateDocumentDelegate(DesignDocument inDocument, IDocumentItem inTemplate, INodeObject inContainer);
		#endregion IDraftings Members
	}

	public static class Session
	{
		/// <summary>
		/// Starts the session for the assembly.
		/// </summary>
		public static void Start()
		{
			// Registers the contract assembly first, then hosts it now if the application has
			// started, or queues MakeHosts as a start action otherwise.
			ZalsaNia.Kernel.SX.Automating.AddContractAssembly("ZalsaNia.Cad.Drafting.Automating");

			// Do hosting of 'ZalsaNia.Cad.Drafting.Automating' contracts.
			if (Application.IsStarted)
				MakeHosts();
			else
				Application.AddStartAction(new System.Action(MakeHosts));
		}

		private static void MakeHosts()
		{
			// Binds HostDraftings as the host implementation of the IDraftings contract.
			ZalsaNia.Kernel.SX.Automating.MakeHosts(typeof(HostDraftings), typeof(IDraftings));
		}

		/// <summary>
		/// Ends the session for the assembly.
		/// </summary>
		public static void End()
		{
			// Nothing to do.
		}
	}
}
