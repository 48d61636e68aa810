/*
 * Holds a caller-supplied two-dimensional int array as a formation position grid.
 */
namespace cyberio
{
    public class FormationPositionGrid
    {
        public int[,] posGrid;
        public FormationPositionGrid(int[,] formationPosGrid)
        {
            // Keeps the same array reference, so later caller edits show through here.
            this.posGrid = formationPosGrid;
        }
    }
}
