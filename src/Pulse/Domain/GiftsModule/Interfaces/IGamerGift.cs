/*
 * Settable gift record with id, int type, value, quantity, expiry, message and receipt time, plus
 * a read-only ProductType view alongside the raw Type.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Domain.GiftsModule.Interfaces {
    public interface IGamerGift {
        long Id { get; set; }

        int Type { get; set; }

        long Value { get; set; }

        int Quantity { get; set; }

        long ExpireAt { get; set; }

        string Msg { get; set; }

        long ReceivedAt { get; set; }

        BankConstants.ProductType ProductTypeEnum { get; }
    }
}
