/*
 * Flattens one NFT into its contract, id, text balance, names, description, image address and item
 * number.
 */
using System.Resources;

#nullable disable

namespace JalveRix.Models
{
    public class SimpleNft
    {
        public string Contract { get; set; }

        public string Id { get; set; }

        public string Balance { get; set; }

        /// <summary>
        /// Parses Balance as an int: "3" gives 3, while null, "abc" or a value past the int range
        /// gives 0.
        /// </summary>
        public int BalanceInt
        {
            get
            {
                int i;
                if (int.TryParse(Balance, out i))
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
        }

        public string Name { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string ImageAddress { get; set; }

        public int ItemNumber { get; set; }
    }
}
