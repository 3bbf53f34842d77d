/*
 * Holds a single ResetDatabase flag, which starts false until a caller sets it.
 */
namespace GARTATEC.Config
{
    public class DbConfig
    {
        #region Constructors (1) 

        public DbConfig()
        {
            ResetDatabase = false;
        }

        #endregion Constructors 

        #region Properties (1) 

        public bool ResetDatabase { get; set; }

        #endregion Properties 
    }
}
