/*
 * Models an option connector, identified by type and number and carrying a board model. Full
 * equality compares all three values, while a looser match against an OptionConnectorKey ignores
 * the board model.
 */
namespace AlvaRix.Domain 
{
    public class OptionConnector 
    {
        public OptionConnectorType Type { get; private set; }
        public int Number { get; private set; }
        public OptionConnectorBoardModel BoardModel { get; private set; }
        
        public OptionConnector(OptionConnectorType type, int number, OptionConnectorBoardModel boardModel)
        {
            this.Type = type;
            this.Number = number;
            this.BoardModel = boardModel;
        }

        public bool EqualsConnectorInformation(object value)
        {
            // The argument must be an OptionConnectorKey, or the cast throws.
            var connector = (OptionConnectorKey)value;

            if (this.Type != connector.Type) return false;
            if (this.Number != connector.Number) return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            if(obj == null) return false;
            if(obj.GetType() != this.GetType()) return false;
            
            var connector = (OptionConnector)obj;

            if (this.Type != connector.Type) return false;
            if (this.Number != connector.Number) return false;
            if (this.BoardModel != connector.BoardModel) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Hashing on Number alone stays consistent with Equals, because equal connectors share
            // a number. Connectors that differ only in type or board collide.
            return this.Number;
        }
    }
}
