-- The main script of MainGame: LuaScriptManager runs it after the resource update.
local util = require("util")

local global = Global.Instance
print(util.describe(global))

local events = WorldEventManager.Instance
events:RegisterEvent(events.ROBOTCONNECT, function()
    print("robot connected")
end)
events:RegisterEvent(events.UDPMSGRECEIVE, function(msg)
    print(string.format("robot message %d %d", msg.cmd1, msg.cmd2))
end)

SoundManager.Instance:PlaySound("click")
