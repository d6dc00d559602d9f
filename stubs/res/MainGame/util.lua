-- Helpers of the main script.
local util = {}

function util.describe(global)
    return string.format("%s started for robot type %d, app %d", global.MainGame, global.ROBOT_TYPE_CURRENT, global.APP_ID)
end

return util
