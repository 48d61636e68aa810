// Stand-in for Tacticsoft's table view (namespace Tacticsoft): the game only imports the namespace;
// nothing from it is called.
namespace Tacticsoft {
    public class TableView {
    }
}
