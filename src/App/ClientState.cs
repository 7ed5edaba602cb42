/*
 * Four client states valued 0 to 3, marked with SLua's CustomLuaClass attribute.
 */
namespace App {
    [SLua.CustomLuaClass]
    public enum ClientState {
        BATTLE_NET,
        Loading,
        InScene,
        Idle
    }
}
