/*
 * Displays a cost as a number text plus an energy icon. Both child controllers can be assigned in
 * the inspector or through SetView, and the property setters skip whichever one is missing.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class EnergyPriceController : MonoBehaviour
    {
        public NumberTextController priceText;
        public EnergyDynamicSpriteController spriteController;

        public int EnergyCost
        {
            set
            {
                if (priceText != null)
                {
                    priceText.Value = value;
                }
            }
        }

        public Const.EnergyType EnergyType
        {
            set
            {
                if (spriteController != null)
                {
                    spriteController.energyType = value;
                }
            }
        }

        public void Configure(Const.EnergyType energyType, int cost)
        {
            EnergyCost = cost;
            EnergyType = energyType;
        }

        public void ConfigureFaction(Const.EnergyType energyType, int firstOperand, int secondOperand)
        {
            // Unlike the property setters, this call uses priceText without a null check, so
            // priceText has to be assigned before ConfigureFaction is called.
            priceText.SetFraction(firstOperand, secondOperand);
            EnergyType = energyType;
        }

        public void SetView(NumberTextController priceText, EnergyDynamicSpriteController spriteController)
        {
            this.priceText = priceText;
            this.spriteController = spriteController;
        }
    }
}
