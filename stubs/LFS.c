/*
 * Stand-in for the game LFS, built to stubs/LFS so that its process is named LFS. It maps three car
 * blocks below 2 GiB and stores each one's 32-bit address at its main module's base plus
 * ConfigHost.PointerOffsets.Slot01-03, as the rim loaders and the timer read them. It prints
 * "ready" once set up; on SIGTERM or SIGINT it prints each car block as hex, one line a slot, and
 * exits.
 */
#define _GNU_SOURCE
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/mman.h>
#include <sys/prctl.h>
#include <unistd.h>

#define CAR_SIZE 0x800

extern char __executable_start[];
static const int pointer_offsets[3] = { 0x100, 0x104, 0x108 };
static volatile sig_atomic_t stopping;

static void on_signal(int signal_number)
{
	(void)signal_number;
	stopping = 1;
}

int main(void)
{
	unsigned char *cars = mmap((void *)0x10000000, 3 * CAR_SIZE, PROT_READ | PROT_WRITE,
				   MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
	if (cars == MAP_FAILED || mprotect(__executable_start, getpagesize(), PROT_READ | PROT_WRITE) != 0) {
		perror("LFS");
		return 1;
	}
	for (int slot = 0; slot < 3; slot++)
		*(uint32_t *)(__executable_start + pointer_offsets[slot]) = (uint32_t)(uintptr_t)(cars + slot * CAR_SIZE);
	prctl(PR_SET_PTRACER, PR_SET_PTRACER_ANY);
	signal(SIGTERM, on_signal);
	signal(SIGINT, on_signal);
	printf("ready\n");
	fflush(stdout);
	while (!stopping)
		pause();
	for (int slot = 0; slot < 3; slot++) {
		for (int i = 0; i < CAR_SIZE; i++)
			printf("%02x", cars[slot * CAR_SIZE + i]);
		printf("\n");
	}
	return 0;
}
