// Stand-in for the GlacialList control (GlacialComponents.Controls): the enums this program names.
namespace GlacialComponents.Controls
{
    /// <summary>Editor shown when a cell is activated; the stand-in has no embedded editors.</summary>
    public enum GLActivatedEmbeddedTypes { None }

    /// <summary>Header look: raised 3D buttons, flat in SuperFlatHeaderColor, or a light gradient.</summary>
    public enum GLControlStyles { Normal, SuperFlat, XP }

    public enum GLGridLines { gridNone, gridHorizontal, gridVertical, gridBoth }

    public enum GLGridLineStyles { gridNone, gridSolid, gridDashed }

    /// <summary>gridOnExists: lines only where rows and columns exist; gridNormal: over the whole list.</summary>
    public enum GLGridTypes { gridNormal, gridOnExists }

    /// <summary>Sort setting (kept only; the stand-in never reorders rows).</summary>
    public enum SortTypes { None, InsertionSort }
}
