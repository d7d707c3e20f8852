// Stand-in for the MaterialSkin library (a skin, not served for net48 on Mono): it keeps the
// forms, theme and colour scheme it is given, and the controls are plain Windows Forms ones.
using System.Collections.Generic;
using MaterialSkin.Controls;

namespace MaterialSkin
{
    public enum MouseState { HOVER }

    public enum Primary { BlueGrey500, BlueGrey800, BlueGrey900, Green500, Green800, Green900 }

    public enum Accent { LightBlue200, LightGreen200 }

    public enum TextShade { WHITE }

    public class ColorScheme
    {
        public ColorScheme(Primary primary, Primary darkPrimary, Primary lightPrimary, Accent accent, TextShade textShade)
        {
        }
    }

    public class MaterialSkinManager
    {
        public enum Themes { LIGHT }

        public static MaterialSkinManager Instance { get; } = new MaterialSkinManager();

        readonly List<MaterialForm> formsToManage = new List<MaterialForm>();

        public Themes Theme { get; set; }

        public ColorScheme ColorScheme { get; set; }

        public void AddFormToManage(MaterialForm materialForm)
        {
            formsToManage.Add(materialForm);
        }
    }
}
