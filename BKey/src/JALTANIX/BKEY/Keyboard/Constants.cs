namespace JALTANIX.BKEY.Keyboard
{
    public class Constants
    {
        /// <summary>
        /// Only static members exist, so an instance is never needed.
        /// </summary>
        public  Constants()
        {
            
        }
        // The following constants are dependent on the languages supported by B-Key.

        public static  readonly int LAYOUT_FR_CH 		=   269225996;	//FR
        public static readonly int LAYOUT_FR_FR 		=	67896332;	//FR
        public static readonly int LAYOUT_DE_DE 		=	67568647;	//DE
        public static readonly int LAYOUT_DE_CH 		=	134678535;	//DE
        public static readonly int LAYOUT_EN_US 		=	67699721;	//EN
        public static readonly int LAYOUT_IT_IT 		=	68158480;	//IT
    }
}
