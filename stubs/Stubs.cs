// A plain stand-in for the CAD system that hosts this code: its objects stand in its vault, its drafting engine does nothing.
using ZalsaNia.Cad.Design.DB.Bom.Documents;
using ZalsaNia.Cad.Design.DB.Documents;
using ZalsaNia.Cad.Drafting.DB.Documents;
using ZalsaNia.Cad.Drafting.DB.Views.OptionSets;
using ZalsaNia.Kernel.Automating;
using ZalsaNia.Kernel.Automating.Host;
using ZalsaNia.Kernel.DB.Documents;
using ZalsaNia.Kernel.SX.Globalization;
using ZalsaNia.Kernel.TX.Pdm;
using ZalsaNia.Kernel.WX.Printing;

namespace ZalsaNia.Kernel.SX
{
	public static class Automating
	{
		public static readonly Dictionary<Type, object> Hosts = new();

		public static void AddContractAssembly(string inName)
		{
		}

		public static void MakeHosts(Type inHostType, Type inContractType) => Hosts[inContractType] = Activator.CreateInstance(inHostType);
	}
}

namespace ZalsaNia.Kernel.SX.Globalization
{
	public class Language
	{
	}
}

namespace ZalsaNia.Kernel.WX
{
	public static class Application
	{
		static readonly List<Action> sStartActions = new();
		public static bool IsStarted { get; private set; }
		public static Window Window { get; } = new();

		public static void AddStartAction(Action inAction) => sStartActions.Add(inAction);

		public static void Start()
		{
			IsStarted = true;
			sStartActions.ForEach(inAction => inAction());
			sStartActions.Clear();
		}
	}

	public class Window
	{
		public object Invoke(Delegate inMethod, params object[] inArguments) => inMethod.DynamicInvoke(inArguments);
	}
}

namespace ZalsaNia.Kernel.WX.Printing
{
	public enum ColorMapping
	{
		Color, Grayscale, BlackAndWhite
	}

	public class PrintingOptions
	{
		public List<int> Pages { get; } = new();
		public ColorMapping ColorMapping { get; set; }
		public int Resolution { get; set; }
	}

	public class ScalePrintingOptions : PrintingOptions
	{
	}

	public class FitPrintingOptions : PrintingOptions
	{
	}

	public class MultiPrintingConfiguration
	{
		public static MultiPrintingConfiguration Configuration { get; } = new();
	}
}

namespace ZalsaNia.Kernel.Automating
{
	public class DocumentId(string inPdmDocumentId)
	{
		public string PdmDocumentId { get; } = inPdmDocumentId;
	}

	public class ElementId(string inId)
	{
		public string Id { get; } = inId;
	}

	public class PdmObjectId(string inId)
	{
		public static readonly PdmObjectId Empty = new("");

		public string Id { get; } = inId;
	}
}

namespace ZalsaNia.Kernel.Automating.Host
{
	public static class DocumentsHost
	{
		public static Document FindDocument(DocumentId inDocumentId) => (Document)PdmClientStore.CurrentPdmClient[inDocumentId.PdmDocumentId];
		public static void PrintDocument(Document inDocument, PrintingOptions inOptions) => Console.WriteLine($"{inDocument.Id} {(inOptions is ScalePrintingOptions ? "Scale" : "Fit")} {inOptions.ColorMapping} {inOptions.Resolution} {string.Join(",", inOptions.Pages)}");
	}

	public static class ElementsHost
	{
		public static ElementId MakeElementId(Entity inEntity) => new ElementId(inEntity.Document.Id);
	}
}

namespace ZalsaNia.Kernel.Automating.Host.Exceptions
{
	public class ExceptionMappingBehaviorAttribute : Attribute
	{
	}
}

namespace ZalsaNia.Kernel.TX.Pdm
{
	public interface IPdmObject
	{
	}

	public interface IDocumentItem
	{
	}

	public interface INodeObject
	{
	}

	public interface IPdmClient
	{
		IPdmObject SearchObjectInVault(string inId);

		MinorRevisionId GetMinorRevisionId(string inDocumentId);
	}

	public static class PdmClientStore
	{
		public static Vault CurrentPdmClient { get; } = new();
	}

	public class Vault : Dictionary<string, IPdmObject>, IPdmClient
	{
		public IPdmObject SearchObjectInVault(string inId) => this.GetValueOrDefault(inId);
		public MinorRevisionId GetMinorRevisionId(string inDocumentId) => ((Document)this[inDocumentId]).MinorRevisionId;
	}

	public abstract class PdmObject : IPdmObject
	{
		protected PdmObject() => PdmClientStore.CurrentPdmClient.Add(Id, this);

		public string Id { get; } = Guid.NewGuid().ToString();
	}

	public class Folder : PdmObject, INodeObject
	{
	}

	public class MinorRevisionId(ObjectId inObjectId)
	{
		public ObjectId ObjectId { get; } = inObjectId;
	}

	public class ObjectId(string inId)
	{
		public override string ToString() => inId;

		public string GetIdentifyingString() => inId;
	}
}

namespace ZalsaNia.Kernel.DB.Documents
{
	public class Document : PdmObject, IDocumentItem
	{
		public MinorRevisionId MinorRevisionId => new(new ObjectId(Id));
	}

	public class Entity(Document inDocument)
	{
		public Document Document { get; } = inDocument;
	}
}

namespace ZalsaNia.Cad.Design.DB.Documents
{
	public class DesignDocument : Document
	{
	}
}

namespace ZalsaNia.Cad.Design.DB.Bom.Documents
{
	public class BomDocument : Document
	{
	}
}

namespace ZalsaNia.Cad.Drafting.DB.Views.OptionSets
{
	public enum ProjectionModeType
	{
		FirstAngle, ThirdAngle
	}
}

namespace ZalsaNia.Cad.Drafting.DB.Documents
{
	public class DraftingDocument : Document
	{
		public Entity ScaleFactorParameterEntity => new(this);

		public ProjectionModeType ProjectionMode { get; set; }
	}
}

namespace ZalsaNia.Cad.Drafting.DB.Views.ProjectionSets
{
	public static class DefinitionProjectionSetCreation
	{
		public static void CheckValidInstanceMaker(DesignDocument inDocument, bool inShow, ref string ioMessage)
		{
		}
	}
}

namespace ZalsaNia.Cad.Drafting.UI.Documents
{
	public static class DraftingDocumentMaker
	{
		public static DraftingDocument CreateDraftingDocument(IDocumentItem inTemplate, bool inOpen, Language inLanguage, INodeObject inContainer, bool inShow, bool inSave) => new();

		public static void RedirectBoms(DraftingDocument inDraftingDocument, DesignDocument inDesignDocument, BomDocument inBomDocument, bool inShow)
		{
		}
	}
}

namespace ZalsaNia.Cad.Drafting.UI.Commands
{
	public abstract class DraftingDocumentCommandBase
	{
		public static void FillProjectionSet(DraftingDocument inDraftingDocument, DesignDocument inDesignDocument)
		{
		}
	}
}

namespace ZalsaNia.Cad.Drafting.UI.Printing
{
	public static class DraftingMultiplePrintDialog
	{
		public static void PrintDocument(DraftingDocument inDocument, MultiPrintingConfiguration inConfiguration, PrintingOptions inOptions, bool inShow) => DocumentsHost.PrintDocument(inDocument, inOptions);
	}
}
