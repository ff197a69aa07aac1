/*
 * Declares the drafting automation contract, which is registered and looked up by its type. It
 * comes with enums for print layout, colour mapping and projection angle. Existing documents are
 * passed as DocumentId, while the target container and the document that is created are
 * PdmObjectId values.
 */
using ZalsaNia.Kernel.Automating;

namespace ZalsaNia.Cad.Drafting.Automating
{
	public interface IDraftings
	{
		bool IsDrafting(DocumentId inDocumentId);

		ElementId GetScaleFactorParameter(DocumentId inDocumentId);

		void Print(DocumentId inDocumentId, PrintMode inMode, PrintColorMapping inColorMapping, int inResolution, int inFromPage, int inToPage);

		void MultiplePrint(List<DocumentId> inDocumentIds, PrintMode inMode, PrintColorMapping inColorMapping, int inResolution);

		PdmObjectId CreateDocument(PdmObjectId inContainerId, DocumentId inTemplateId, DocumentId inSourceId);

		ProjectionMode GetProjectionMode(DocumentId inDocumentId);

		void SetProjectionMode(DocumentId inDocumentId, ProjectionMode inProjectionMode);
	}

	public enum PrintMode
	{
		Scale, Fit
	}

	public enum PrintColorMapping
	{
		Color, Grayscale, BlackAndWhite
	}

	public enum ProjectionMode
	{
		FirstAngle, ThirdAngle
	}
}
