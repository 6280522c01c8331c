// Stand-in for the GlacialList control (GlacialComponents.Controls): the enums this program names.
namespace GlacialComponents.Controls
{
    /// <summary>Editor shown when a cell is activated; the stand-in has no embedded editors.</summary>
    public enum GLActivatedEmbeddedTypes { None }

    /// <summary>Header look: raised 3D buttons or a light gradient.</summary>
    public enum GLControlStyles { Normal, XP }

    public enum GLGridLines { gridHorizontal, gridBoth }

    public enum GLGridLineStyles { gridNone, gridSolid }

    /// <summary>gridOnExists: lines only where rows and columns exist.</summary>
    public enum GLGridTypes { gridOnExists }

    /// <summary>Sort setting (kept only; the stand-in never reorders rows).</summary>
    public enum SortTypes { None, InsertionSort }
}
