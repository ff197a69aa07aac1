/*
 * Tests the drafting contract against the stub vault. Each test gets a fresh instance whose
 * constructor starts the host and redirects console output, so that print results can be compared
 * as text.
 */
using Xunit;
using ZalsaNia.Cad.Design.DB.Documents;
using ZalsaNia.Cad.Drafting.Automating;
using ZalsaNia.Cad.Drafting.Automating.Host;
using ZalsaNia.Cad.Drafting.DB.Documents;
using ZalsaNia.Kernel.Automating;
using ZalsaNia.Kernel.SX;
using ZalsaNia.Kernel.TX.Pdm;
using ZalsaNia.Kernel.WX;

public class DraftingsTests
{
	readonly DraftingDocument mDrafting = new();
	readonly DocumentId mDesignId = new(new DesignDocument().Id);
	readonly DocumentId mDraftingId;
	readonly StringWriter mPrinted = new();
	readonly IDraftings mDraftings;

	public DraftingsTests()
	{
		Session.Start();
		Application.Start();
		mDraftings = (IDraftings)Automating.Hosts[typeof(IDraftings)];
		mDraftingId = new DocumentId(mDrafting.Id);
		// Each printed document writes one line to the console, so capturing the output here lets
		// the print tests assert the exact text.
		Console.SetOut(mPrinted);
	}

	[Fact]
	public void SessionStartHostsTheContract()
	{
		// Emptying the registry first shows that Session.Start alone registers the host again.
		Automating.Hosts.Clear();
		Session.Start();
		Assert.IsAssignableFrom<IDraftings>(Automating.Hosts[typeof(IDraftings)]);
	}

	[Fact]
	public void IsDrafting()
	{
		Assert.True(mDraftings.IsDrafting(mDraftingId));
		Assert.False(mDraftings.IsDrafting(mDesignId));
	}

	[Fact]
	public void GetScaleFactorParameter()
	{
		Assert.Equal(mDrafting.Id, mDraftings.GetScaleFactorParameter(mDraftingId).Id);
	}

	[Fact]
	public void PrintPagesOrAllSheets()
	{
		void Print(DocumentId inId, PrintMode inMode, int inFromPage) => mDraftings.Print(inId, inMode, PrintColorMapping.BlackAndWhite, 300, inFromPage, 3);
		Print(mDraftingId, PrintMode.Scale, 2);
		Print(mDraftingId, PrintMode.Fit, 0);
		Print(mDesignId, PrintMode.Fit, 0);
		Print(mDraftingId, (PrintMode)2, 0);
		// Only two lines are expected. Printing the design document and printing with the
		// out-of-range mode 2 write nothing, and a from-page of 0 gives the page list -1 rather
		// than 0 to 3.
		Assert.Equal($"{mDrafting.Id} Scale BlackAndWhite 300 2,3\n{mDrafting.Id} Fit BlackAndWhite 300 -1\n", mPrinted.ToString());
	}

	[Fact]
	public void MultiplePrintDraftingsOnly()
	{
		mDraftings.MultiplePrint([mDesignId, mDraftingId], PrintMode.Fit, PrintColorMapping.Grayscale, 600);
		// The design document is skipped, and the trailing space shows that no pages are set.
		Assert.Equal($"{mDrafting.Id} Fit Grayscale 600 \n", mPrinted.ToString());
	}

	[Fact]
	public void CreateDraftingOfDesignDocumentOnly()
	{
		PdmObjectId containerId = new(new Folder().Id);
		PdmObjectId created = mDraftings.CreateDocument(containerId, mDraftingId, mDesignId);
		Assert.True(mDraftings.IsDrafting(new DocumentId(created.Id)));
		// Assert.Same checks identity, so passing a drafting as the source must return the shared
		// Empty instance itself.
		Assert.Same(PdmObjectId.Empty, mDraftings.CreateDocument(containerId, mDraftingId, mDraftingId));
	}

	[Fact]
	public void SetAndGetProjectionMode()
	{
		mDraftings.SetProjectionMode(mDraftingId, ProjectionMode.ThirdAngle);
		Assert.Equal(ProjectionMode.ThirdAngle, mDraftings.GetProjectionMode(mDraftingId));
	}
}
