/*
 * Pairs a source and a target connection model and copies settings between them. Neither model is
 * ever null, because the constructor creates both and the setters replace null with a fresh
 * instance.
 */
namespace MiteTo.UiLogic
{
    public class LoginModel
    {
        #region field
        
        private ConStringModel _source;
        private ConStringModel _target;

        #endregion

        #region propertiy

        public ConStringModel Source
        {
            get
            {
                return this._source;
            }

            set
            {
                // A null assignment yields a new empty model rather than a null reference.
                this._source = value ?? new ConStringModel();
            }
        }

        public ConStringModel Target
        {
            get
            {
                return this._target;
            }

            set
            {
                this._target = value ?? new ConStringModel();
            }
        }
        
        #endregion

        #region cons

        public LoginModel()
        {
            this.Source = new ConStringModel();
            this.Target = new ConStringModel();
        }
        #endregion

        #region meth

        public void TargetToSource()
        {
            // Copies values into the existing Source object instead of swapping references, so
            // anything bound to Source gets change notifications.
            this.Source.CopyFrom(this.Target);
        }

        public void SourceToTarget()
        {
            this.Target.CopyFrom(this.Source);
        }
        #endregion
    }
}
