/*
 * Eighteen tab combinations, each name joining tab codes with underscores; values run from v at 0
 * to the longest combination at 17.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum TabCombinations
    {
        v,
        v_t,
        v_d,
        v_at,
        v_mv,
        v_mv_t,
        vr_r_tr,
        vr_g_tr,
        v_mv_at,
        v_mv_t_at,
        v_t_at,
        v_mv_t_atc_d,
        v_mv_t_at_atc_d_r,
        v_mv_atc_d,
        r,
        v_mv_t_d,
        v_t_d,
        v_mv_t_at_atc_vr_d_r_tr_g,
    }
}
