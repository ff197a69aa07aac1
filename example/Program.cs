/*
 * Starts the session and the application, takes the IDraftings host from the registry, makes a
 * drafting of a new design document from a template inside a new folder, then prints that drafting
 * fitted to the page in colour.
 */
using ZalsaNia.Cad.Design.DB.Documents;
using ZalsaNia.Cad.Drafting.Automating;
using ZalsaNia.Cad.Drafting.Automating.Host;
using ZalsaNia.Cad.Drafting.DB.Documents;
using ZalsaNia.Kernel.Automating;
using ZalsaNia.Kernel.SX;
using ZalsaNia.Kernel.TX.Pdm;
using ZalsaNia.Kernel.WX;

// The CAD system's part.
Session.Start();
Application.Start();
IDraftings draftings = (IDraftings)Automating.Hosts[typeof(IDraftings)];

// A user's part.
DesignDocument design = new();
DraftingDocument template = new();
Folder container = new();
PdmObjectId drafting = draftings.CreateDocument(new PdmObjectId(container.Id), new DocumentId(template.Id), new DocumentId(design.Id));
draftings.Print(new DocumentId(drafting.Id), PrintMode.Fit, PrintColorMapping.Color, 300, 0, 0);
